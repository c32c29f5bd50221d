namespace Shared
{
    public class Enumerators
    {
        #region ENUM TYPES
        public enum Objects
        {
            CAD_BOM = 1
        };
        public enum DownloadStatus
        {
            FinishedSuccessfully = 1, FinishedNotSuccessfully = -1
        };
        #endregion
    }

    public class NucleusEnumerators
    {
        #region ENUM TYPES
        public enum Nucleus_Objects
        {
            WBS = 1
        };
        #endregion
    }

    /// <summary>
    /// Order id under which documents without a project are kept.
    /// </summary>
    public enum WrenchProject_ID
    {
        Clipboard = -2
    };

    /// <summary>
    /// Genealogy key of a document that has no genealogy.
    /// </summary>
    public enum BOM_Genoeky
    {
        No_Genealogy = 0
    };
}
