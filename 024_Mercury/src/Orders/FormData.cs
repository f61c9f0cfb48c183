namespace Mercury.Library.TotalXmlData
{
	/// <summary>
	/// One additional form of an order, as AdditionalForms.TryGetForm hands it out: its code,
	/// description and the FIELDS node as XML text.
	/// </summary>
	public class FormData
	{
		public string FormCode { get; set; }
		public string FormDescription { get; set; }
		public string HtmlFields { get; set; }
	}
}
