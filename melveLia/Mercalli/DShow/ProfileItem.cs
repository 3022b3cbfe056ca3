using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// ProfileItem
	/// </summary>
	[DebuggerDisplay("ID={ID} Name={Name}")]
	public class ProfileItem
	{
		/// <summary>
		/// A named stabilization profile. The ID is presumably the value passed to put_Profile.
		/// </summary>
		private string mName;
		private int mID;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileItem"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="name">The name.</param>
		public ProfileItem(int id, string name)
		{
			mID = id;
			mName = name;
		} // public ProfileItem(int id, string name)

		/// <summary>
		/// gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mName;
			} // get Name
		} // public string Name

		/// <summary>
		/// gets the id.
		/// </summary>
		/// <value>The id.</value>
		public int ID
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mID;
			} // get ID
		} // public int ID
	} // public class ProfileItem
} // namespace melveLia.Mercalli.DShow
