/*
 * Keeps the shared Tools object passed to its constructor; nothing else is stored.
 */
using Shared;

namespace Utilities
{
    public class DocumentTools
    {
        #region Private Variables

        private Tools oTools = null;

        #endregion

        #region Construcor & Destructor

        public DocumentTools(ref Tools roTools)
        {
            oTools = roTools;
        }

        #endregion
    }
}
