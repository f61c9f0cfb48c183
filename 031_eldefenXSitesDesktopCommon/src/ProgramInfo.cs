namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// What the desktop tells its plug-ins about itself: the folder its user data lives in.
    /// </summary>
    public class ProgramInfo
    {
        public string DataPath;

        public ProgramInfo(string strDataPath)
        {
            DataPath = strDataPath;
        }
    }
}
