/*
 * Declares the contract between a wizard host and its pages. INavigation exposes the page list,
 * its visible subset and the active page, and lets callers step forward or back by a count. It
 * also controls preview and sets the enabled state, visibility and text of the Back, Next, Cancel
 * and Finish buttons. Events fire when the active page, wizard, preview state or preview
 * availability changes. IPage receives the navigation object when it is activated or deactivated,
 * and exposes its navigation status and visibility. It also offers Apply, which returns a bool,
 * and Undo.
 */
using System;
using System.Collections;
using System.Windows;

using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System.Collections.Generic;
using melveLia.UI.KryptonWizard.Properties;

namespace melveLia.UI.KryptonWizard
{
	public interface INavigation
	{
		#region Main
		event EventHandler ActivePageChanged;
		event EventHandler WizardChanged;

		bool NextPage(int count);
		bool PrevPage(int count);
		IPage ActivePage{ get; set; }
		IList<IPage> Pages { get; }
		IList<IPage> VisiblePages { get; }
		WizardComponent Wizard{ get; set; }
		IPage FirstVisiblePage { get; }
		IPage LastVisiblePage { get; }
		bool FirstPageVisible { get; }
		bool LastPageVisible { get; }
		bool StrictOrderNavigation { get; set; }
		#endregion

		#region Preview
		void ClosePreview();
		void OpenPreview(IImageList imageList, int imageIndex);
		void OpenPreview();
		bool Previewing {get;}
		event EventHandler PreviewingChanged;
		bool PreviewEnabled{get;set;}
		event EventHandler PreviewEnabledChanged;
		#endregion

		#region Wizard Button
		NavigatorButtonSpecCollection ButtonSpecs { get; }
		bool NextEnabled { get; set; }
		bool BackEnabled { get; set; }
		bool CancelEnabled { get; set; }
		bool FinishEnabled { get; set; }
		bool BackVisible { get; set; }
		bool NextVisible { get; set; }
		bool FinishVisible { get; set; }
		bool NextButtonAsFinish { get; set; }
		string NextButtonText { get;set; }
		string BackButtonText { get;set; }
		string CancelButtonText { get;set; }
		string FinishButtonText { get;set; }
		#endregion

	}

	public interface IPage
	{
		void OnActivated(INavigation navi);
		void OnDeactivated(INavigation navi);
		PageNavigationStatus PageNavigationStatus{ get; }
		bool Visible{ get;set; }
		bool Apply();
		void Undo();
	}
}
