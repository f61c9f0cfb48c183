namespace eldefen.Appraisal.Contacts {

    #region EventHandler

    /// <summary>
    /// Color Change
    /// </summary>
    public delegate void SelectedColorChangedEventHandler(object sender, ColorEventArgs e);

    /// <summary>
    /// Image Moved
    /// </summary>
    public delegate void ImageMovedEventHandler(object sender, ImageMovedEventArgs e);

    /// <summary>
    /// Color List
    /// </summary>
    public delegate void ColorListEventHandler(object sender, ColorEventArgs e);

    #endregion
}
