namespace PeldeVex
{
    public class CDocLibrary
    {
        #region Public Variables

        /// <summary>
        /// The download manager that is open, kept so that later jobs go to the same window.
        /// </summary>
        public static frmDownloadManager ofrmDownloadManager = null;

        #endregion
    }
}
