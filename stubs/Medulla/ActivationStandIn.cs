// Stand-in for the engine's product activation component (not the real one): it keeps the
// product's settings the program gives it, reads no activation from the command line and holds
// no activation, so the program stays unlicensed.
using System.ComponentModel;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The product activation of a program: its product and registry settings, and no activation.
	/// </summary>
	public class PAV2ServiceComponentClr : Component, ISupportInitialize
	{
		public PAV2ServiceComponentClr() { }

		public PAV2ServiceComponentClr(IContainer container) : this()
		{
			container?.Add(this);
		}

		/// <summary>
		/// Takes no activation from the command line.
		/// </summary>
		public static void InterpretCommandLineArgs(string[] args) { }

		public void BeginInit() { }

		public void EndInit() { }

		/// <summary>The program's application service.</summary>
		[DefaultValue(null)]
		public Component ApplicationService { get; set; }

		public bool Deactivateable { get; set; }

		public int IvKeyID { get; set; }

		public int ProductID { get; set; }

		public string ProductName { get; set; }

		public int ProductVersion1000 { get; set; }

		public string RegistryPath { get; set; }
	}
}
