// Stand-in for the Krypton navigator, written from this project's callers: not the real library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
    public enum ButtonDisplay { Logic, Hide, Show, ShowDisabled, ShowEnabled }
    public enum NavigatorMode { BarTabGroup, BarCheckButtonGroupOutside, HeaderBarCheckButtonHeaderGroup, HeaderGroup, Panel }
    public enum BarMultiline { Singleline, Multiline, Exactline, Expandline }
    public enum MapKryptonPageText { None, TextTitle }
    public enum MapKryptonPageImage { None, Small }
    public enum ButtonDisplayLogic { None, Context, NextPrevious }
    public enum DirectionButtonAction { None, ModeAppropriateAction }
    public enum PaletteNavButtonSpecStyle { ArrowUp }
    public enum ContextButtonAction { None, SelectPage }
    public enum CloseButtonAction { None, RemovePageAndDispose }
    public enum BarItemSizing { Individual, SameHeight }
    public class KryptonPage : Panel { }
    public class KryptonNavigator : Control { }
    public class ButtonSpecNavigator : ButtonSpecAny { }
    public class TabMovedEventArgs : EventArgs { }
}
