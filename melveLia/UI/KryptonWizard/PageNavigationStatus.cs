/*
 * Holds a wizard page's wanted state for the Back, Next, Cancel and Finish buttons, and whether
 * Next acts as Finish, each as a three-state value. Setters raise Changed only when a value really
 * changes, and ToNavigation writes the values that are not Inherit onto a navigation object,
 * leaving the Inherit ones as the navigation already has them.
 */
using System;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard
{
	public class PageNavigationStatus
	{
		private event EventHandler mChanged;
		public event EventHandler Changed
		{
			add { mChanged += value; }
			remove { mChanged -= value; }
		}

		/// <summary>
		/// Sends this instance as sender with empty args; with no subscribers nothing happens.
		/// </summary>
		private void RaiseChangeEvent()
		{
			if (mChanged != null)
				mChanged(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// With the defaults, nav gets Back true, Next false, Cancel true and Finish false, while
		/// NextButtonAsFinish stays untouched because it defaults to Inherit.
		/// </summary>
		public void ToNavigation( INavigation nav )
		{
			if (BackEnabled != InheritBool.Inherit)
				nav.BackEnabled = this.BackEnabled == InheritBool.True;
			if (NextEnabled != InheritBool.Inherit)
				nav.NextEnabled = this.NextEnabled == InheritBool.True;
			if (CancelEnabled != InheritBool.Inherit)
				nav.CancelEnabled = this.CancelEnabled == InheritBool.True;
			if (FinishEnabled != InheritBool.Inherit)
				nav.FinishEnabled = this.FinishEnabled == InheritBool.True;
			if (NextButtonAsFinish != InheritBool.Inherit)
				nav.NextButtonAsFinish = NextButtonAsFinish == InheritBool.True;
		}

		private InheritBool mNextEnabled = InheritBool.False;
		[DefaultValue( InheritBool.False )]
		public InheritBool NextEnabled
		{
			get { return mNextEnabled; }
			set 
			{
				// Assigning the same value again raises no event, so listeners see only real
				// changes.
				if (mNextEnabled != value)
				{
					mNextEnabled = value;
					this.RaiseChangeEvent();
				}
			}
		}

		private InheritBool mBackEnabled = InheritBool.True;
		[DefaultValue( InheritBool.True )]
		public InheritBool BackEnabled
		{
			get { return mBackEnabled; }
			set
			{
				if (mBackEnabled != value)
				{
					mBackEnabled = value;
					this.RaiseChangeEvent();
				}
			}
		}

		private InheritBool mCancelEnabled = InheritBool.True;
		[DefaultValue( InheritBool.True )]
		public InheritBool CancelEnabled
		{
			get { return mCancelEnabled; }
			set
			{
				if (mCancelEnabled != value)
				{
					mCancelEnabled = value;
					this.RaiseChangeEvent();
				}
			}
		}

		private InheritBool mFinishEnabled = InheritBool.False;
		[DefaultValue( InheritBool.False )]
		public InheritBool FinishEnabled
		{
			get { return mFinishEnabled; }
			set
			{
				if (mFinishEnabled != value)
				{
					mFinishEnabled = value;
					this.RaiseChangeEvent();
				}
			}
		}
		
		private InheritBool mNextButtonAsFinish = InheritBool.Inherit;

		[DefaultValue(InheritBool.Inherit)]
		public InheritBool NextButtonAsFinish
		{
			get { return mNextButtonAsFinish; }
			set
			{
				if (mNextButtonAsFinish != value)
				{
					mNextButtonAsFinish = value;
					this.RaiseChangeEvent();
				}
			}
		}
	}
}
