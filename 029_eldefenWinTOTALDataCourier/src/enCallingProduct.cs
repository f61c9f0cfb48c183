namespace eldefen.WinTOTAL.DataCourier
{
    /// <summary>
    /// The program that started DataCourier (the fourth command-line argument).
    /// </summary>
    public enum enCallingProduct
    {
        eArmstrong,
        eAurora
    }
}
