/*
 * Saves and restores a Windows Forms window's position, size, state and display under the per-user
 * application registry key, and pulls windows that spill off a screen back into its working area.
 * At start-up AutoLoadMainFormBounds builds a 4:3 default rectangle on the primary screen, then
 * either loads the stored Main entry or applies those defaults; AutoSaveMainFormBounds writes the
 * entry back. Both skip the registry when Shift is held or the command line contains -noenv.
 * RegistryLoadFormBounds and AdjustFormBounds pass their rectangle through AdjustBounds, which
 * swaps an out-of-bounds rectangle for a centered one and marks the window maximized.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.pProject
{
    public static class ApplicationWindowLayout
    {
        /// <summary>
        /// If any edge of bounds lies outside the working area, replaces it with a rectangle inset
        /// by one eighth of the area's width and height on every side and sets state to Maximized;
        /// otherwise both ref arguments stay untouched. Returns true only when it replaced them.
        /// </summary>
        private static Boolean AdjustBounds(Rectangle desktopBounds, ref Rectangle bounds, ref FormWindowState state)
        {
            Boolean result = false;
            Rectangle desktop = desktopBounds;

            if ((bounds.Left < desktop.Left) || (bounds.Top < desktop.Top) ||
                (bounds.Right > desktop.Right) || (bounds.Bottom > desktop.Bottom))
            {
                // Example: a working area at 0,0 of 1920 by 1040 gives insets of 240 and 130, so
                // the new rectangle is 240,130 with size 1440 by 780, the middle three quarters of
                // the area.
                Padding borders = new Padding(
                    (desktop.Width / 8), (desktop.Height / 8),
                    (desktop.Width / 8), (desktop.Height / 8));

                Rectangle rectangle = new Rectangle(desktop.Left + borders.Left,
                    desktop.Top + borders.Top, desktop.Width - borders.Horizontal, desktop.Height - borders.Vertical);

                result = true;
                state = FormWindowState.Maximized;

                bounds = rectangle;
            }

            return result;
        }

        /// <summary>
        /// Checks the form against the primary screen's working area when toPrimaryScreen is true,
        /// otherwise against the screen holding it; a form that already fits is not changed.
        /// </summary>
        public static void AdjustFormBounds(Form form, Boolean toPrimaryScreen)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            FormWindowState state = form.WindowState;

            Rectangle bounds;
            Screen screen;

            if (toPrimaryScreen == true)
            {
                screen = Screen.PrimaryScreen;
            }
            else
            {
                screen = Screen.FromControl(form);
            }

            // A maximized or minimized form's Bounds is its on-screen size, not its normal-size
            // geometry, so RestoreBounds is checked instead.
            if (form.WindowState == FormWindowState.Normal)
            {
                bounds = form.Bounds;
            }
            else
            {
                bounds = form.RestoreBounds;
            }

            if (AdjustBounds(screen.WorkingArea, ref bounds, ref state) == true)
            {
                form.WindowState = state;
                form.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
        }

        /// <summary>
        /// Builds a 4:3 rectangle anchored at the top-left of the primary screen's working area,
        /// shortening whichever side is too long, then trims one sixteenth of each dimension from
        /// both ends.
        /// </summary>
        public static Rectangle GetDefaultBounds(Form form)
        {
            Rectangle bounds = Screen.PrimaryScreen.WorkingArea;
            int margin;
            int fittedWidth = ((bounds.Height * 4) / 3);
            int fittedHeight = ((bounds.Width * 3) / 4);

            // Example: a 1920 by 1040 area at 0,0 gives fittedWidth 1386, which fits, so width
            // becomes 1386; the width margin 86 gives X 86 and width 1214, and the height margin
            // 65 gives Y 65 and height 910.
            if (fittedWidth <= bounds.Width)
            {
                bounds.Width = fittedWidth;
            }
            else
            if (fittedHeight <= bounds.Height)
            {
                bounds.Height = fittedHeight;
            }

            margin = (bounds.Width / 16);

            bounds.X += margin;
            bounds.Width -= (margin * 2);

            margin = (bounds.Height / 16);

            bounds.Y += margin;
            bounds.Height -= (margin * 2);

            return bounds;
        }

        /// <summary>
        /// Writes the normal-size rectangle, the state and the display device name under form\name;
        /// any exception, including one from a null form, goes to Trace and is not rethrown.
        /// </summary>
        public static void RegistrySaveFormBounds(String name, Form form)
        {
            try
            {
                Rectangle bounds;
                Screen screen = Screen.FromControl(form);
                FormWindowState state = form.WindowState;

                if (state == FormWindowState.Normal)
                {
                    bounds = form.Bounds;
                }
                else
                {
                    bounds = form.RestoreBounds;

                    // A minimized window is stored as Normal, so a later restore does not start it
                    // minimized; Maximized is kept.
                    if (state == FormWindowState.Minimized)
                    {
                        state = FormWindowState.Normal;
                    }
                }

                using (RegistryKey r = Application.UserAppDataRegistry.CreateSubKey("form"))
                {
                    if (r != null)
                    {
                        using (RegistryKey rr = r.CreateSubKey(name))
                        {
                            if (rr != null)
                            {
                                rr.SetValue("Left", bounds.Left);
                                rr.SetValue("Top", bounds.Top);
                                rr.SetValue("Width", bounds.Width);
                                rr.SetValue("Height", bounds.Height);
                                rr.SetValue("State", state.ToString());
                                rr.SetValue("Display", screen.DeviceName);
                            }
                        }
                    }
                }
            }
            catch (Exception w)
            {
                Trace.WriteLine(w.StackTrace + "\n" + w.Message);
            }
        }

        /// <summary>
        /// Applies what RegistrySaveFormBounds stored under form\name, or defaultBounds when either
        /// key is absent, after checking it against the stored display's working area.
        /// </summary>
        public static void RegistryLoadFormBounds(String name, Form form, Rectangle defaultBounds)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            try
            {
                Screen screen = Screen.FromControl(form);
                FormWindowState state = form.WindowState;
                Rectangle oldBounds, newBounds;

                if (form.WindowState == FormWindowState.Normal)
                {
                    newBounds = form.Bounds;
                }
                else
                {
                    newBounds = form.RestoreBounds;
                }

                // oldBounds keeps the current geometry for the change test below; newBounds starts
                // as the defaults so a missing key still applies them.
                oldBounds = newBounds;
                newBounds = defaultBounds;

                using (Microsoft.Win32.RegistryKey r = Application.UserAppDataRegistry.OpenSubKey("form"))
                {
                    if (r != null)
                    {
                        using (RegistryKey rr = r.OpenSubKey(name))
                        {
                            if (rr != null)
                            {
                                // These casts throw if a value is missing or not a 32-bit integer,
                                // and Enum.Parse throws on an unknown name; the catch then leaves
                                // the form exactly as it was, defaults included.
                                newBounds.X = ((Int32)rr.GetValue("Left"));
                                newBounds.Y = ((Int32)rr.GetValue("Top"));
                                newBounds.Width = ((Int32)rr.GetValue("Width"));
                                newBounds.Height = ((Int32)rr.GetValue("Height"));

                                state = (FormWindowState)Enum.Parse(typeof(FormWindowState), ((String)rr.GetValue("State")));

                                String displayName = ((String)rr.GetValue("Display"));

                                // The display is matched by device name among current screens;
                                // with no match, screen stays the one now holding the form.
                                foreach (Screen s in Screen.AllScreens)
                                {
                                    if (s.DeviceName == displayName)
                                    {
                                        screen = s;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                AdjustBounds(screen.WorkingArea, ref newBounds, ref state);

                // The form is only touched when geometry or state differs; a minimized form gets
                // the new bounds but keeps its state.
                if ((oldBounds != newBounds) || (state != form.WindowState))
                {
                    form.SetBounds(newBounds.X, newBounds.Y, newBounds.Width, newBounds.Height);

                    if (form.WindowState != FormWindowState.Minimized)
                    {
                        form.WindowState = state;
                    }
                }
            }
            catch (Exception w)
            {
                Trace.WriteLine(w.StackTrace + "\n" + w.Message);
            }
        }

        /// <summary>
        /// Holding Shift, or -noenv anywhere on the command line as a case-insensitive substring,
        /// skips the stored values and applies the 4:3 defaults directly.
        /// </summary>
        public static void AutoLoadMainFormBounds(Form form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            Rectangle rectangle = GetDefaultBounds(form);

            if ((((Keys.Shift & Control.ModifierKeys) == 0) &&
                 (Environment.CommandLine.IndexOf("-noenv", StringComparison.OrdinalIgnoreCase) < 0)))
            {
                RegistryLoadFormBounds("Main", form, rectangle);
            }
            else
            {
                form.SetBounds(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
            }

            if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                AdjustFormBounds(form, true);
            }
        }

        /// <summary>
        /// Uses the same Shift and -noenv test as loading, so in either case the stored Main entry
        /// is left unchanged.
        /// </summary>
        public static void AutoSaveMainFormBounds(Form form)
        {
            if ((Control.ModifierKeys & Keys.Shift) == 0 && (Environment.CommandLine.IndexOf("-noenv", StringComparison.OrdinalIgnoreCase) < 0))
            {
                RegistrySaveFormBounds("Main", form);
            }
        }
    }
}
