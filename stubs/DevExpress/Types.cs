// Stand-in for DevExpress.Blazor, which no registry serves: only the members this project calls.
namespace DevExpress.Blazor;

/// <summary>Where form layout captions go.</summary>
public enum CaptionPosition { Horizontal, Vertical }

/// <summary>When tab pages render.</summary>
public enum TabsRenderMode { OnDemand }

/// <summary>Group expand button display.</summary>
public enum GroupExpandButtonDisplayMode { Default }

/// <summary>Group expand animation.</summary>
public enum LayoutAnimationType { SlideAndFade }

/// <summary>Toolbar item side.</summary>
public enum ToolbarItemAlignment { Left, Right }

/// <summary>Button colour.</summary>
public enum ButtonRenderStyle { Success, Danger, Secondary }

/// <summary>Toolbar item style mode.</summary>
public enum ToolbarItemRenderStyleMode { Plain, Text }

/// <summary>Memo resize mode.</summary>
public enum MemoResizeMode { Auto, Vertical }

/// <summary>Arguments of a popup closing.</summary>
public class PopupClosingEventArgs
{
    public bool Cancel { get; set; }
}

/// <summary>Arguments of a toolbar item click.</summary>
public class ToolbarItemClickEventArgs { }
