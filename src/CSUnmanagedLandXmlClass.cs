/*
 * Wraps one native LandXML reader object from LandXmlReader.dll behind a handle that the
 * constructor creates. Model loading, schema-file lookup and schema validation are forwarded to
 * native exports, with the handle as the first argument. Strings cross the boundary as UTF-16.
 * Dispose or the finalizer frees the handle and zeroes it, so it is released at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace LandXmlController {
	public class CSUnmanagedLandXmlClass : IDisposable {
		/// <summary>
		/// Handle to the native object; IntPtr.Zero once it has been released.
		/// </summary>
		IntPtr m_pNativeObject = IntPtr.Zero;
		[DllImport("LandXmlReader.dll")]
		static extern IntPtr GetVMXmlModelListClass();
		[DllImport("LandXmlReader.dll")]
		static extern void DisposeVMXmlModelListClass(IntPtr pNativeObject);

		[DllImport("LandXmlReader.dll")]
		static extern int AddXmlModel(IntPtr pNativeObject, [In, MarshalAs(UnmanagedType.LPWStr)] string /* const wchar_t* */ strValue);

		[DllImport("LandXmlReader.dll")]
		static extern IntPtr GetSchemaFileName(IntPtr pNativeObject, [In, MarshalAs(UnmanagedType.LPWStr)] string /* const wchar_t* */ strValue);


		/// <summary>
		/// CharSet.Unicode marshals both path strings as UTF-16, the same as the explicit LPWStr
		/// parameters above.
		/// </summary>
		[DllImport("LandXmlReader.dll", CharSet = CharSet.Unicode)]
		static extern int ValidateXmlSchema(IntPtr pNativeObject, string strXml, string strSchema);



		public CSUnmanagedLandXmlClass() {
			m_pNativeObject = GetVMXmlModelListClass();
		}

		public void Dispose() {
			Dispose(true);
		}

		/// <summary>
		/// Zeroing the handle after the native dispose makes a second Dispose, or a later finalizer
		/// run, do nothing.
		/// </summary>
		protected virtual void Dispose(bool bDisposing) {
			if (m_pNativeObject != IntPtr.Zero) {
				DisposeVMXmlModelListClass(m_pNativeObject);
				m_pNativeObject = IntPtr.Zero;
			}
			if (bDisposing) {
				// no need to call finalizer 
				GC.SuppressFinalize(this);
			}
		}

		~CSUnmanagedLandXmlClass() {
			Dispose(false);
		}

		public int LoadXmlModel(string strValue) {
			return AddXmlModel(m_pNativeObject,strValue);
		}

		public string FindSchemaFileName(string strValue)
		{
			IntPtr pIntptr = GetSchemaFileName(m_pNativeObject, strValue);
			string strSchema = string.Empty;
			// A zero pointer from native code means no schema was found, and the caller gets an
			// empty string rather than null.
			if (pIntptr.ToInt64() != 0) {
				strSchema = Marshal.PtrToStringUni(pIntptr);
			}
			return strSchema;
		}

		public int ValidateXmlSchemaFile(string strXml, string strSchema) {
			return ValidateXmlSchema(m_pNativeObject, strXml, strSchema);
		}
	}

}
