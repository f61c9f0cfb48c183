namespace eldefen.Appraisal.Contacts.SureDocsIdentity {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void IdentityClearCompletedEventHandler(object sender, IdentityClearCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void IdentityGetQuestionsCompletedEventHandler(object sender, IdentityGetQuestionsCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void AccountStatusCompletedEventHandler(object sender, AccountStatusCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void IdentityProcessAnswersCompletedEventHandler(object sender, IdentityProcessAnswersCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void IdentityExistsCompletedEventHandler(object sender, IdentityExistsCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void MercuryAccountCreateCompletedEventHandler(object sender, MercuryAccountCreateCompletedEventArgs e);
}
