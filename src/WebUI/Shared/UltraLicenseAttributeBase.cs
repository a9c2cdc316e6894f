namespace Infragistics.WebUI.Shared
{
	using System;

	/// <summary>
	/// Base of the class attribute that names the products a licensed component ships with.
	/// </summary>
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The name of the component that carries the attribute.
		/// </summary>
		public string ComponentName
		{
			get
			{
				return this.componentName;
			}
		}

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// The kinds of product a component can be licensed with.
	/// </summary>
	public enum ProductType
	{
		NetAdvantage
	}

	/// <summary>
	/// Base of the description of a product.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// Describes a product: its name, id, code, guid, whether it is a suite, its kind and version.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		public readonly string Name;
		public readonly string Id;
		public readonly string Code;
		public readonly Guid ProductGuid;
		public readonly bool IsSuite;
		public readonly ProductType Type;
		public readonly byte MajorVersion;
		public readonly byte MinorVersion;

		public UltraProductInfo(string name, string id, string code, Guid productGuid, bool isSuite, ProductType type, byte majorVersion, byte minorVersion)
		{
			this.Name = name;
			this.Id = id;
			this.Code = code;
			this.ProductGuid = productGuid;
			this.IsSuite = isSuite;
			this.Type = type;
			this.MajorVersion = majorVersion;
			this.MinorVersion = minorVersion;
		}
	}
}
