/*
 * Catches keyboard messages across the whole application before any window gets them, and passes
 * them to registered handlers as AppKeyCodeEventArgs. A single static MessageFilter is added to
 * the Application once, and each component joins it in EndInit. Ctrl+Tab or Ctrl+/ opens a group:
 * the next letter or digit becomes SuperGroup, and later keys are sent with that group until
 * Control is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service{
  public class AppKeysComponent : Component, ISupportInitialize, IMessageFilter {
    /// <summary>
    /// Shared by all instances and created once by Install; nothing here removes it from the
    /// Application.
    /// </summary>
    private static MessageFilter Filter;
    private const int WM_KEYDOWN = 256;
    private const int WM_KEYUP   = 257;
    private const int WM_CHAR    = 258;
    /// <summary>
    /// True from Ctrl+Tab or Ctrl+/ until Control is released; SuperGroup stays Keys.None until the
    /// group key arrives.
    /// </summary>
    private bool InnerGroupKey;
    private Keys SuperGroup;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Called in registration order with one shared args object; the first handler to set Handled
    /// ends the loop.
    /// </summary>
    private readonly List<IAppKeyCodeHandler> CtrlKeyHandlers = new List<IAppKeyCodeHandler>();

    public AppKeysComponent() {
      InitializeComponent();
    }

    public AppKeysComponent(System.ComponentModel.IContainer container) {
      container.Add(this);
      InitializeComponent();
    }

    private void PrvDispose() {
      ShowHelp = null;
      CtrlKeyHandlers?.Clear();
      // Detaches only this instance; the shared filter stays in place for the others.
      Filter?.RemoveFilter(this);
    }

    public void BeginInit() {
    }

    public void EndInit() {
      // Joins only at run time; a second EndInit on the same instance throws, because AddFilter
      // rejects duplicates.
      if (!DesignMode && !Medulla.IsInDesigner) {
        Install();
        Filter.AddFilter(this);
      }
    }

    /// <summary>
    /// Static, so setting it to false stops key handling for every instance.
    /// </summary>
    public static bool Enabled { get; set; } = true;

    public event EventHandler ShowHelp;

    /// <summary>
    /// Digits map directly and letters map regardless of case; control characters 1 to 31, as typed
    /// with Ctrl held, count up from A, so 3 gives Keys.C.
    /// </summary>
    private static Keys ToKeyCode(int c) {
      if (c >= '0' && c <= '9') return Keys.D0 + (c - '0');
      if (c >= 'a' && c <= 'z') return Keys.A + (c - 'a');
      if (c >= 'A' && c <= 'Z') return Keys.A + (c - 'A');
      if (c >= 1 && c <= 31) return Keys.A + (c - 1);
      return Keys.None;
    }

    public bool PreFilterMessage(ref Message m) {
      if (!Enabled) return false;
      var swallow = false;

      switch (m.Msg) {
        case WM_KEYDOWN:
          var keyCode = (Keys) m.WParam.ToInt32();
          // Bit 30 of lParam is the previous key state, set when the key was already down, so it
          // marks auto-repeat.
          var repeat = (m.LParam.ToInt32() & (1 << 30)) != 0;
          switch (keyCode) {
            case Keys.ShiftKey:
              break;

            case Keys.Tab:
            case Keys.OemQuestion:
              // Control must be held and Alt must not be.
              if ((Control.ModifierKeys & (Keys.Control | Keys.Alt)) == Keys.Control) {
                InnerGroupKey = true;
                SuperGroup = Keys.None;
                swallow = true;
              }
              break;

            default:
              var modMask = Control.ModifierKeys;
              if (InnerGroupKey) {
                // Only a letter or digit becomes the group; any other key passes through and the
                // group stays open.
                if (SuperGroup == Keys.None) {
                  if ((keyCode >= Keys.A && keyCode <= Keys.Z) || (keyCode >= Keys.D0 && keyCode <= Keys.D9)) {
                    SuperGroup = keyCode;
                    swallow = true;
                  }
                }
                else
                  try {
                    // For example, Ctrl+Tab, then G, then 5 reaches handlers as SuperGroup G with
                    // Code D5; SuperGroup is kept, so further keys use the same group.
                    var args = new AppKeyCodeEventArgs {SuperGroup = SuperGroup, Code = keyCode, Control = true};
                    foreach (var h in CtrlKeyHandlers) {
                      h.OnKeyCode(args);
                      if (args.Handled) {
                        swallow = true;
                        break;
                      }
                    }
                  } catch (Exception ex) {
                    // A throwing handler ends the loop; the key is passed on unless an earlier
                    // handler claimed it.
                    Medulla.DebugException(ex);
                  }
              }
              else if ((modMask & (Keys.Control | Keys.Alt)) == Keys.Control)
                try {
                  var args = new AppKeyCodeEventArgs {Code = keyCode, Control = true};
                  foreach (var h in CtrlKeyHandlers) {
                    h.OnKeyCode(args);
                    if (args.Handled) {
                      swallow = true;
                      break;
                    }
                  }
                } catch (Exception ex) {
                  Medulla.DebugException(ex);
                }
              else {
                try {
                  // Any other case, including Alt held: Control reports the actual modifier state,
                  // and Repeat is passed through.
                  var args = new AppKeyCodeEventArgs {
                    Code    = keyCode,
                    Control = (modMask & Keys.Control) != 0,
                    Repeat  = repeat
                  };
                  foreach (var h in CtrlKeyHandlers) {
                    h.OnKeyCode(args);
                    if (args.Handled) {
                      swallow = true;
                      break;
                    }
                  }
                  // Only keys that no handler took reach the F1 help check.
                  if (!swallow) {
                    OnNormalKey(args);
                  }
                } catch (Exception ex) {
                  Medulla.DebugException(ex);
                }
              }
              break;
          }
          break;

        case WM_KEYUP:
          var wParam = m.WParam.ToInt32();
          // 17 is the Control virtual key; its release closes the group, and the key-up is
          // swallowed only if a group was open.
          if (wParam == 17) { // Control
            if (InnerGroupKey || SuperGroup != Keys.None) {
              swallow = true;
            }

            SuperGroup    = Keys.None;
            InnerGroupKey = false;
          } else if (InnerGroupKey) {
            swallow = true;
          }
          break;

        case WM_CHAR:
          var c = m.WParam.ToInt32();
          // Inside a group every character is swallowed, whether or not a handler takes it.
          if (InnerGroupKey) {
            swallow = true;
            if (SuperGroup == Keys.None) {
              // No letter-or-digit check here, so a character that does not map leaves Keys.None
              // and the next character is tried as the group key.
              SuperGroup = ToKeyCode(c);
            } else {
              try {
                var args = new AppKeyCodeEventArgs {SuperGroup = SuperGroup, Code = ToKeyCode(c), Control = true};

                foreach (var h in CtrlKeyHandlers) {
                  h.OnKeyCode(args);
                  if (args.Handled) {
                    break;
                  }
                }
              } catch (Exception ex) {
                Medulla.DebugException(ex);
              }
            }
          } else if ((Control.ModifierKeys & (Keys.Control | Keys.Alt)) == Keys.Control)
            try {
              // Outside a group, Ctrl characters are swallowed only when a handler sets Handled.
              var args = new AppKeyCodeEventArgs {Code = ToKeyCode(c), Control = true};
              foreach (var h in CtrlKeyHandlers) {
                h.OnKeyCode(args);
                if (args.Handled) {
                  swallow = true;
                  break;
                }
              }
            } catch (Exception ex) {
              Medulla.DebugException(ex);
            }

          break;
      }

      return swallow;
    }

    public static void Install() {
      if (Filter == null) {
        Filter = new MessageFilter();
      }
    }

    /// <summary>
    /// Throws on null; registering the same handler twice keeps a single entry.
    /// </summary>
    public void RegisterCtrlKeyHandler(IAppKeyCodeHandler h) {
      if (h == null) {
        throw new ArgumentNullException("h");
      }

      if (CtrlKeyHandlers.IndexOf(h) < 0) {
        CtrlKeyHandlers.Add(h);
      }
    }

    public void UnregisterCtrlKeyHandler(IAppKeyCodeHandler h) {
      if (h != null && CtrlKeyHandlers.IndexOf(h) >= 0) {
        CtrlKeyHandlers.Remove(h);
      }
    }

    private void OnNormalKey(AppKeyCodeEventArgs args) {
      // Raises ShowHelp for a first F1 press without Control when there is a subscriber, and marks
      // the args as handled.
      if (!args.Repeat && ShowHelp != null) {
        if (args.Code == Keys.F1 && !args.Control) {
          args.Handled = true;
          ShowHelp(this, EventArgs.Empty);
        }
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        PrvDispose();
      }

      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }

    #region class MessageFilter

    private class MessageFilter : IMessageFilter {
      public MessageFilter() {
        // Registers with the Application when created; Install creates only one.
        Application.AddMessageFilter(this);
      }

      #region IMessageFilter Member

      private readonly List<IMessageFilter> Filters = new List<IMessageFilter>();

      public void AddFilter(IMessageFilter v) {
        if (Filters.IndexOf(v) >= 0) {
          throw new ArgumentException("Already Member");
        }
        Filters.Add(v);
      }

      public void RemoveFilter(IMessageFilter v) {
        if (Filters.IndexOf(v) >= 0) {
          Filters.Remove(v);
        }
      }

      /// <summary>
      /// Asks components in the order they joined; the first one returning true stops the loop and
      /// hides the message from the Application.
      /// </summary>
      public bool PreFilterMessage(ref Message m) {
        foreach (var fil in Filters) {
          if (fil.PreFilterMessage(ref m)) {
            return true;
          }
        }
        return false;
      }

      #endregion
    }

    #endregion
  }
}
