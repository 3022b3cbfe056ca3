// Stand-in for the Krypton toolkit (Toolkit enumerations), written from this project's callers: not the real library.
namespace ComponentFactory.Krypton.Toolkit
{
    public enum LabelStyle { AlternateControl, BoldControl, BoldPanel, ItalicControl, NormalControl, NormalPanel, ShortText, TitleControl, TitlePanel, ToolTip }
    [System.Flags]
    public enum PaletteDrawBorders { None=0, Top=1, Bottom=2, Left=4, Right=8, All=15 }
    public enum PaletteBackStyle { ButtonNavigatorStack, ButtonStandalone, Control, ControlAlternate, ControlClient, ControlGroupBox, ControlRibbon, ControlRibbonAppMenu, ControlRibbonMinimized, ControlToolTip, FormMain, GridBackgroundList, GridHelpHeader, GroupBoxClient, GroupClient, GroupPanel, GroupWorkspace, InputControlStandalone, PanelAlternate, PanelClient, PanelCustom1, PanelCustom2, PanelRibbonTab, TabStandardProfile, TextBoxForm }
    public enum InheritBool { Inherit, True, False }
    public enum ButtonStyle { Standalone, Alternate, BreadCrumb, ButtonSpec, ContextMenu, InputControl, ListItem, LowProfile, NavigatorMini, NavigatorOverflow }
    public enum VisualOrientation { Top, Bottom, Left, Right }
    public enum InputControlStyle { Standalone, Ribbon }
    public enum PaletteRelativeAlign { Near, Center, Far, Inherit }
    public enum PaletteModeManager { Office2010Blue, Office2010Silver, Office2010Black, SparkleOrange, SparklePurple, Custom }
    public enum PaletteBorderStyle { ButtonAlternate, ButtonCluster, ButtonInputControl, ButtonStandalone, ControlClient, ControlRibbon, ControlRibbonAppMenu, GroupBorder, HeaderPrimary, HeaderSecondary, InputControlStandalone }
    public enum KryptonContextMenuPositionV { Auto, Above, Below, Bottom, Top }
    public enum KryptonContextMenuPositionH { After, Before, Left, Right, Window }
    public enum PaletteImageEffect { Inherit, Normal, DarkDark25, GrayScale, GrayScaleBlue, LightLight60 }
    public enum TabStyle { HighProfile, StandardProfile, LowProfile, DockAutoHidden }
    public enum TabBorderStyle { RoundedEqualSmall, OneNote, SlantEqualBoth, SlantEqualFar, SlantOutsizeFar }
    public enum PaletteState { Normal, Disabled, Tracking, Pressed, CheckedNormal, FocusOverride }
    public enum PaletteButtonSpecStyle { Generic, ArrowDown, ArrowLeft, ArrowRight, ArrowUp, Close, Context }
    public enum HeaderStyle { Primary, Secondary, Form }
    public enum PaletteButtonStyle { Inherit, Standalone, Button3d, ButtonSpec, Form, ListItem, NavigatorStack }
    public enum PaletteRelativeEdgeAlign { Near, Far, Inherit }
    public enum PaletteImageStyle { Inherit, Stretch, Tile, TileFlipXY }
    public enum PaletteButtonOrientation { Inherit, Auto, FixedTop, FixedLeft, TextDown }
    /// <summary>
    /// This stub lists only a few modes, so a mode's number here need not match the same name in
    /// Krypton's PaletteMode, which has many more.
    /// </summary>
    public enum PaletteMode { Global, Office2010Black, SparklePurple, Custom }
    public enum PaletteColorStyle { Inherit, Solid, Linear, Dashed, ButtonMapped16 }
    public enum KryptonLinkBehavior { AlwaysUnderline, HoverUnderline, NeverUnderline }
    public enum ButtonEnabled { Container, True, False }
    public enum SeparatorStyle { LowProfile, HighProfile }
    public enum RelativePositionAlign { Near, Center, Far }
    public enum PaletteContentStyle { ButtonNavigatorStack, ButtonStandalone, InputControlStandalone, LabelGroupCaption, LabelLarge, LabelNormalControl, LabelNormalPanel, LabelToolTip, PanelAlternate }
}
