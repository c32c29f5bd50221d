/*
 * Provides helpers for showing an error dialog, for turning a DataSet into compressed bytes and
 * back, for finding the user's application data folder and for listing network adapter MAC
 * addresses. ZipDataSet and UnzipToDataSet are inverses: the first serializes with BinaryFormatter
 * and then deflates, and the second inflates through ReadFullStream and deserializes through
 * DataSetOnlyBinder. DataSetOnlyBinder limits which types may be bound.
 */
using System;
using System.IO.Compression;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;
using System.Drawing;

namespace PeldeVex
{
	public class CTool
	{
		
		/// <summary>
		/// catch error and display.
		/// </summary>
		public static void ShowError ( string[] sError, Icon wndicon)
		{
			frmErrorReport oErrRpt = null;
			
			try
			{
				// If the constructor throws, oErrRpt stays null, so the finally block skips
				// Dispose. ShowDialog blocks until the user closes the report.
				oErrRpt = new frmErrorReport( sError , wndicon  );
				oErrRpt.ShowDialog();
			}
			finally
			{
				if (oErrRpt != null)
					oErrRpt.Dispose();
				oErrRpt = null;
			}
		}

		/// <summary>
		/// Zip Dataset into Byte Stream
		/// </summary>
		public byte[] ZipDataSet(DataSet voDSData  )
		{
			byte []  ret = null;
			BinaryFormatter oBiFormatter = null;
			MemoryStream oMSUZipped = null;
			MemoryStream oMSZipped = null;
			DeflateStream osDeflater = null;
			byte[] arrSerialized = null;

			try
			{
				oBiFormatter = new BinaryFormatter();
				oMSUZipped = new MemoryStream();
				// This changes the caller's DataSet, and the setting stays on it after this method
				// returns.
				voDSData.RemotingFormat = SerializationFormat.Xml;
				oBiFormatter.Serialize(oMSUZipped , voDSData );
				arrSerialized = oMSUZipped.ToArray();

				oMSZipped = new MemoryStream();
				osDeflater = new DeflateStream (oMSZipped , CompressionMode.Compress);
				osDeflater.Write(arrSerialized , 0 , arrSerialized.Length);
				osDeflater.Flush();
				// Close writes the final deflate block and also closes oMSZipped. ToArray still
				// returns the bytes of a closed MemoryStream, and reading it before Close would
				// give incomplete output.
				osDeflater.Close();
				ret  = oMSZipped.ToArray ();
			}
			finally
			{
				oBiFormatter = null;
				oMSUZipped = null;
				oMSZipped = null; 
				osDeflater = null; 
				arrSerialized = null;
			}

			return ret;
		}

		/// <summary>
		/// Unzip byte stream to Dataset
		/// </summary>
		public DataSet UnzipToDataSet (byte[]  baData)
		{
			MemoryStream oZippedStream = null;
			MemoryStream oMSUnzipped = null;
			BinaryFormatter oBiFormatter = null;
			DataSet ret = null;
			DeflateStream osInflater = null;

			try
			{
				oZippedStream = new MemoryStream(baData);
				oZippedStream.Seek (0, SeekOrigin.Begin);
				// Passing true leaves oZippedStream open when the inflater is closed.
				osInflater = new DeflateStream(oZippedStream , CompressionMode.Decompress , true);
				// ReadFullStream creates the MemoryStream and hands it back through the ref
				// parameter.
				ReadFullStream (osInflater , ref oMSUnzipped );
				osInflater.Flush();
				osInflater.Close();

				// Writing left the position at the end, and Deserialize reads from the current
				// position, so the stream is rewound first.
				oMSUnzipped.Seek (0, SeekOrigin.Begin);
				ret = new DataSet();
				ret.RemotingFormat = SerializationFormat.Xml;

				oBiFormatter = new BinaryFormatter();
				// Any type outside the binder's set makes Deserialize throw
				// SerializationException. With no catch here, the exception reaches the caller.
				oBiFormatter.Binder = new DataSetOnlyBinder();
				ret = (DataSet)oBiFormatter.Deserialize(oMSUnzipped );
			}
			finally
			{
				oZippedStream = null;
				oMSUnzipped = null;
				oBiFormatter = null;
				osInflater = null;
			}
			return ret;
		}

		/// <summary>
		/// Get User Application Folder
		/// </summary>
		public string GetAppPath()
		{
			// Returns the current user's roaming application data folder.
			return Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
		}

		/// <summary>
		/// Joins the MAC address of each IP-enabled adapter, each followed by a comma. Two adapters
		/// give "X,Y,", and no adapters give an empty string.
		/// </summary>
		public string GetMachineIDs()
		{
			string machineID = string.Empty;
			ManagementClass mc = null;
			ManagementObjectCollection moc = null;

			try
			{  
				mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
				moc = mc.GetInstances();
				foreach (ManagementObject mo in moc)
 			{
				if ((bool)mo["IPEnabled"] == true)
				{
					machineID = machineID + mo["MacAddress"].ToString() + ",";
				}
			}
			}
			finally
			{
				moc = null;
				mc = null;
			}
		
			
            return machineID;
        }
		
		/// <summary>
		/// Read Full Stream into MemoryStream
		/// </summary>
		private void ReadFullStream ( Stream stream , ref MemoryStream roMSUnzipped)
		{
			byte[] arrBuffer = null;
			int iRead = 0;

			try
			{
				// Reads in 32 KB chunks, so the input length does not need to be known in advance.
				arrBuffer = new byte [32768];
				roMSUnzipped = new MemoryStream();
			
				while (true)
				{
					iRead = stream.Read(arrBuffer , 0 , arrBuffer.Length);
					// Read returns 0 at the end of the stream, which ends the loop.
					if (iRead <= 0 ) 
						break;
					roMSUnzipped.Write (arrBuffer , 0 , iRead );
				}
			}
			finally
			{
				arrBuffer = null;
			}
		}

		/// <summary>
		/// Allows only DataSet types, and the types of a DataSet's own serialized values, to be deserialized
		/// </summary>
		private sealed class DataSetOnlyBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type oType = Type.GetType(typeName + ", " + assemblyName);
				// A type that cannot be resolved is rejected, as is any type other than a
				// DataSet-derived type, Version or SerializationFormat.
				if (oType == null || !(typeof(DataSet).IsAssignableFrom(oType) || oType == typeof(Version) || oType == typeof(SerializationFormat)))
				{
					throw new SerializationException("Type not allowed: " + typeName);
				}
				return oType;
			}
		}
	}
}
