/*
 * A Krypton drop button whose context menu shows an arbitrary control instead of menu items.
 * Assigning DropDownControl wraps that control in a tool strip host, which becomes the menu's
 * single item, and passes it the current WindowManager if it implements IWindowManagerRef. Later
 * WindowManager assignments are forwarded to it as well. At runtime load, the control is detached
 * from its parent, and disposal empties the menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Controls;

public class ProductionStockDropButtonControl : UserControl, IWindowManagerRef
{
    private IContainer components;

    private KryptonDropButton dropButton;

    private KryptonContextMenu contextMenu;

    private WindowManager mWindowManager;

    private Components.WindowManagerComponent mWindowManagerComponent;

    private KryptonToolStripControlHost mHost;

    private Control mDropDownControl;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        dropButton = new KryptonDropButton();
        contextMenu = new KryptonContextMenu(components);
        SuspendLayout();
        dropButton.AutoSize = true;
        dropButton.Dock = DockStyle.Fill;
        dropButton.KryptonContextMenu = contextMenu;
        dropButton.Location = new Point(0, 0);
        dropButton.Name = "dropButton";
        dropButton.Size = new Size(29, 23);
        dropButton.Splitter = false;
        dropButton.TabIndex = 0;
        dropButton.Values.Text = "#";
        dropButton.DropDown += dropButton_DropDown;
        AutoScaleMode = AutoScaleMode.None;
        AutoSize = true;
        Controls.Add(dropButton);
        Name = "ProductionStockDropButtonControl";
        Size = new Size(29, 23);
        Load += ProductionStockDropButtonControl_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    public ProductionStockDropButtonControl()
    {
        InitializeComponent();
        Disposed += ProductionStockDropButtonControl_Disposed;
    }

    private void ProductionStockDropButtonControl_Disposed(object sender, EventArgs e)
    {
        // Setting Host to null first empties the menu, so neither the host nor the control stays
        // referenced after disposal.
        Host = null;
        DropDownControl = null;
    }

    public WindowManager WindowManager
    {
        [System.Diagnostics.DebuggerStepThrough]
        get => mWindowManager;
        set
        {
            mWindowManager = value;
            if (mDropDownControl is IWindowManagerRef)
            {
                ((IWindowManagerRef)mDropDownControl).WindowManager = mWindowManager;
            }
        }
    }

    [Category("Linking")]
    public Components.WindowManagerComponent WindowManagerComponent
    {
        [System.Diagnostics.DebuggerStepThrough]
        get => mWindowManagerComponent;
        set
        {
            // Unregisters from the old component before switching, so this control is never listed
            // in two components.
            if (mWindowManagerComponent != null)
            {
                mWindowManagerComponent.Remove(this);
            }

            mWindowManagerComponent = value;
            if (mWindowManagerComponent != null)
            {
                mWindowManagerComponent.Add(this);
            }
        }
    }

    private KryptonToolStripControlHost Host
    {
        [System.Diagnostics.DebuggerStepThrough]
        get => mHost;
        set
        {
            if (mHost != value)
            {
                // The menu is cleared before the new host is added, so it holds at most the
                // current host and stays empty when the value is null.
                contextMenu.Items.Clear();
                mHost = value;
                if (mHost != null)
                {
                    mHost.DrawBorder = true;
                    mHost.DrawBackground = true;
                    contextMenu.Items.Add(mHost);
                }
            }
        }
    }

    [Category("Linking")]
    public Control DropDownControl
    {
        [System.Diagnostics.DebuggerStepThrough]
        get => mDropDownControl;
        set
        {
            if (mDropDownControl != value)
            {
                // Drops the old host first, so the menu is emptied even when the new value is
                // null.
                Host = null;
                mDropDownControl = value;
                if (mDropDownControl != null)
                {
                    if (WindowManager != null && mDropDownControl is IWindowManagerRef)
                    {
                        ((IWindowManagerRef)mDropDownControl).WindowManager = WindowManager;
                    }

                    // The host is built after the WindowManager is passed on, so the control is
                    // configured before it joins the menu.
                    Host = new KryptonToolStripControlHost(mDropDownControl);
                }
            }
        }
    }

    private void ProductionStockDropButtonControl_Load(object sender, EventArgs e)
    {
        if (!DesignMode && DropDownControl != null)
        {
            // Outside the designer, the control is removed from any container it sits in, so it
            // appears only inside the menu host.
            DropDownControl.Parent = null;
        }
    }

    private void dropButton_DropDown(object sender, ContextPositionMenuArgs e)
    {
    }
}
