/*
 * Declares a class-level attribute that reports the same fixed product list for every component it
 * marks, with that list built once when the type is first used.
 */
namespace Infragistics.WebUI.Shared 
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
    {
        static private UltraProductInfoBase[] products;

		internal UltraLicenseAttribute(string componentName) : base(componentName)
        {
        }

        public override UltraProductInfoBase[] LicensedWithProducts
        {
            get
            {
                // Returns the shared static array itself, so every instance and caller gets one
                // object holding a single entry.
                return products;
            }
        }

        static UltraLicenseAttribute()
        {
            products = new UltraProductInfoBase[] { 

			
            new UltraProductInfo("NetAdvantage Suite", "Infragistics.NET.Advantage", "8414", new System.Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, Infragistics.WebUI.Shared.ProductType.NetAdvantage, (byte)5, (byte)3)
			
			
            };
        }
    }
}
