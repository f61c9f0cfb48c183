namespace eldefen.Appraisal.BusinessUI.Preview {
    // layout display modes
    public enum LayoutModes {
        /// <summary>
        /// Vertical is 0, so unset fields default to Vertical.
        /// </summary>
        Vertical = 0,
        Horizontal = 1
    };
}
