/*
 * Holds the licensed Type given to the constructor and reports that type's GUID as the licence
 * key; disposing it releases nothing.
 */
using System;
using System.ComponentModel;

namespace QuizFaber.Licence
{
    /// <summary>
    /// Licenza restituita da RegistryLicenseProvider in fase di progettazione (designer)
    /// </summary>
    public class DesigntimeRegistryLicense : License
    {
        Type type;

        public DesigntimeRegistryLicense(Type type)
        {
            // A null type is refused here, so LicenseKey can read type.GUID without checking it.
            if (type == null) throw new NullReferenceException("The licensed type reference may not be null.");

            this.type = type;
        }

        public override string LicenseKey
        {
            get
            {
                return type.GUID.ToString();
            }
        }

        public override void Dispose()
        {

        }
    }
}
