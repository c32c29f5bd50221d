/*
 * Checks through WSecurity whether the logged-in user, taken from the shared Tools instance, may
 * write to a given WBS object.
 */
using System.Windows.Forms;
using Shared;

namespace PeldeVex
{
	public class Common
	{
		#region Private Variables

		private Tools oTools = null;

		#endregion

		#region Construcor & Destructor

		public Common(ref Tools roTools)
		{
			oTools = roTools;
		}

		#endregion

		#region Check Security

		/// <summary>
		/// Any exception gives false. The text in sErr comes from SM_CheckSecurity.
		/// </summary>
		public bool CheckWBS_EditRight( int iWBS_ID, ref string sErr)
		{
			bool ret = false;

			try
			{

			WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
			ret = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.WBS,iWBS_ID , oTools.LoginName,  WSecurity.CSecurity.SecurityAccess.Write,  ref sErr);
				
			return ret;
			}
			catch
			{
				return ret;
			}

		}


		#endregion
	}
}
