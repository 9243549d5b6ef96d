/*
 * Implements the .NET component licensing model. At runtime a license is granted only if a
 * version-specific key under HKEY_CURRENT_USER marks the licensed type's GUID as "Installed" and
 * the encrypted expiration date has not passed. At design time a license is always granted.
 * RuntimeRegistryLicense wraps the licensed type and reports its GUID as the license key.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace QuizFaber.Licence
{
	/// <summary>
	/// Summary description for RegistryLicenseProvider.
	/// </summary>
	public class RegistryLicenseProvider : LicenseProvider
	{
		public RegistryLicenseProvider()
		{
		}
		
		public override System.ComponentModel.License GetLicense(LicenseContext context,
			Type type, object instance, bool allowExceptions)
		{
			// Check whether the component is in runtime mode or in design-time mode 
			// and proceed accordingly 
			if (context.UsageMode == LicenseUsageMode.Runtime) 
			{
                // A missing key for this version skips straight to the failure path.
                RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\QuizFaber " + Program.QUIZFABER_VERSION + " " + Program.QUIZFABER_SUBVERSION);
                if (key != null)
				{
					string installed = (string)key.GetValue(type.GUID.ToString());
					// Exact, case-sensitive match against "Installed".
					if (installed != null && string.Compare("Installed", installed, false) == 0)
					{
						string expirationDate = (string)key.GetValue("ExpirationDate");
						if (CheckDateTime(expirationDate))
							return new RuntimeRegistryLicense(type);
					}
				}
				// When exceptions are not allowed, failure is signalled by returning null.
				if (allowExceptions)
				{
					throw new LicenseException(type, instance, "Your license is invalid");
				}
				return null;
			}
			// Design-time use is licensed without any registry check.
			return new DesigntimeRegistryLicense(type); 
		}

		/// <summary>
		/// controlla che la data di scadenza della licenza non sia già passata
		/// </summary>
		/// <param name="source">data di scadenza cifrata</param>
		/// <returns></returns>
		private bool CheckDateTime(string source)
		{
			// The decrypted text must be a tick count. If it is not numeric, Convert.ToInt64
			// throws, and that exception is not caught here or turned into a LicenseException.
			string temp = CryptorEngine.Decrypt(source, "LICENSE_DECRYPTION_KEY", true);
			long ticks = Convert.ToInt64(temp);

			DateTime dt = DateTime.Now;
			DateTime expiration = new DateTime(ticks);
			// The license is valid up to and including the expiration instant, compared against
			// local time.
			return dt.CompareTo(expiration) <= 0;
		}

    }
        public class RuntimeRegistryLicense : License
        {
            Type type;

            public RuntimeRegistryLicense(Type type)
            {
                // A null type is rejected at construction, so LicenseKey can always read the GUID.
                if (type == null)throw new NullReferenceException("The licensed type reference may not be null.");

                this.type = type;
            }

            public override string LicenseKey
            {
                get
                {
                    return type.GUID.ToString();
                }
            }
            /// <summary>
            /// Holds no resources, so there is nothing to release.
            /// </summary>
            public override void Dispose()
            {

            }
        }
}
