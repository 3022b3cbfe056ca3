using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class AssortmentFilterTextControl : UserControl, IAssortmentFilterControl, INotifyPropertyChanged
    {
        #region HgUI internal props&funcs and events

        /// <summary>
        /// Set on Enter and cleared on Leave of the inner combo box, independent of the control's
        /// own Focused.
        /// </summary>
        private bool PrivateFocused;
        /// <summary>
        /// While nonzero, comboBox_TextChanged does nothing: no check update, no "Text"
        /// notification, no suggestion timer. Code that writes the placeholder raises it around the
        /// write.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// While nonzero, the Checked and Text setters return at once. This stops them from
        /// re-entering when a PropertyChanged handler writes back.
        /// </summary>
        private int ProtectValueCount;

        #region constructor and others

        public AssortmentFilterTextControl()
        {
            InitializeComponent();
            // Keeps the placeholder assignment below from running the TextChanged logic during
            // construction.
            DisableNotifyCount++;
            mChecked = true;
            // resetButtonSpecAny.Visible erst anzeigen, wenn searchText eingegeben wird
            resetButtonSpecAny.Visible = false;
            comboBox.Text = SearchText;
            DisableNotifyCount--;
        }

        #endregion constructor and others

        #region PropertyChanged

        /// <remarks>
        /// Standard-Implementierung des INotifyPropertyChanged-Interface-Events mit Synchronisierung
        /// </remarks>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) 
                handler(this, new PropertyChangedEventArgs(name));
        }

        #endregion PropertyChanged

        #endregion HgUI internal props&funcs and events
                
        #region props

        private string mSearchText = "Search";
        private bool mChecked = true;

        /// <summary>
        /// der Text als NULL oder "" wird auch als Checked erkannt
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked 
        { 
            [DebuggerStepThrough]
            get { return mChecked && !Focused; }
            set 
            {
                // probiere die eigene Ausführung zu verhindern
                if (ProtectValueCount == 0 && mChecked != value)
                {
                    ProtectValueCount++;

                    // No "Checked" notification from this setter. The text assignment below can
                    // still raise TextChanged, because only ProtectValueCount is held here.
                    SetCheck(value, false);
                    if (mChecked)
                    {
                        // A focused box is emptied rather than given the placeholder, so the user
                        // can type at once.
                        comboBox.Text = (Focused) ? "" : SearchText;
                    }
                    else if (comboBox.Text == SearchText)
                    {
                        // Unchecking only clears the box when it still shows the placeholder. Real
                        // text is kept.
                        comboBox.Text = "";
                    }

                    ProtectValueCount--;
                }
            }
        }

        /// <summary>
        /// wenn Checked true ist, wird string.Empty beim Auslesen von Text zurückgegeben
        /// </summary>
        public override string Text 
        { 
            [DebuggerStepThrough]
            get 
            {
                // In the placeholder state the visible placeholder text reads as "".
                if (Checked)
                {
                    return "";
                }

                return comboBox.Text; 
            }
            set
            {
                // probiere die eigene Ausführung zu verhindern
                if (ProtectValueCount == 0)
                {
                    // Null or "" means "no filter" and becomes the placeholder, which checks the
                    // control.
                    if (string.IsNullOrEmpty(value)) value = SearchText;
                    if (comboBox.Text != value)
                    {
                        ProtectValueCount++;
                        // TextChanged is suppressed, so SetCheck below raises the only
                        // notification. No "Text" event is raised and the suggestion timer is not
                        // started.
                        DisableNotifyCount++;

                        comboBox.Text = value;

                        DisableNotifyCount--;
                        SetCheck(value == SearchText, true);

                        ProtectValueCount--;
                    }
                }
            }
        }

        public Color Highlight { get; set; }

        public AssortmentFilterPrintColor PrintColors { get; set; }

        /// <summary>
        /// Such-Text, welche Anzeigefeld die "Undefiniert" meldet, steht
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SearchText 
        {
            [DebuggerStepThrough]
            get { return mSearchText; }
            set 
            {
                if (mSearchText != value)
                {
                    mSearchText = value;
                    // The displayed placeholder is only replaced while the control is in the
                    // placeholder state. Typed text is left alone.
                    if (Checked)
                    {
                        DisableNotifyCount++;
                        comboBox.Text = mSearchText;
                        DisableNotifyCount--;
                    }
                }
            }
        }

        #endregion props
                
        #region funcs

        /// <summary>
        /// Hilfsfunktion, sodass die automatische Ausführung eines Eintrags in die Liste der ComboBox-Items gestoppt werden kann.
        /// </summary>
        private void StopDelayedAddItemTimer()
        {
            // Stoppe die automatische Ausführung eines Eintrags in die Liste der ComboBox-Items.
            addItemTimer.Stop();
        }

        /// <summary>
        /// Hilfsfunktion, sodass die automatische Ausführung eines Eintrags in die Liste der ComboBox-Items
        /// zeitlich verzögert immer wieder neu gestartet wird.
        /// </summary>
        private void StratDelayedAddItemTimer()
        {
            // Stoppe die automatische Ausführung eines Eintrags in die Liste der ComboBox-Items.
            addItemTimer.Stop();

            // Um Ausführung eines Eintrags in die Liste der ComboBox-Items zeitlich verzögert wieder neu starten.
            addItemTimer.Start();
        }

        /// <summary>
        /// Funktion zum Verwalten aller ComboBox-Items. Es kommt ein neuer Eintrag in die Liste der ComboBox-Items wenn nötig
        /// und ersetzt kürzere Einträge, die der Anfang des neuen Textes sind.
        /// </summary>
        private void AutoAddItem()
        {
            // ohne Leerzeichen am Anfang oder am Ende
            string txt = Text.Trim();
            // Text reads "" in the placeholder state, so the placeholder never becomes a
            // suggestion.
            if (string.IsNullOrEmpty(txt))
            {
                // es findet keine Erkennung nach einem leeren Text statt.
                return;
            }

            // ersten leeren Eintrag in ComboBox-Items erstellen
            if (comboBox.Items.Count == 0)
            {
                // Index 0 holds a blank entry that the loop below never examines.
                comboBox.Items.Add("");
            }

            // es wird vom letzten Index der ComboBox-Items zum ersten Index der ComboBox-Items nach dem
            // "aktuellen" Text gesucht.
            int index = comboBox.Items.Count;
            // Scans from the last item down to index 1. The first related item found decides the
            // outcome. For example, with items "", "ab": typing "abc" replaces "ab", typing "a"
            // keeps "ab", and typing "xy" appends "xy". Comparison ignores case.
            while (--index > 0)
            {
                string item = (string)comboBox.Items[index];
                // es wird mit dem Index ungleich '0' begonnen damit der Eintrag am Index '0' ignoriert wird

                // if items[i] exactly same as txt do nothing
                if (string.Equals(item, txt, StringComparison.CurrentCultureIgnoreCase))
                {
                    // ok, nothing has changed, no need to add anything
                    return;
                }

                // if items[i] longer than txt and starts with txt do nothing
                if (item.Length > txt.Length && item.Substring(0, txt.Length).Equals(txt, StringComparison.CurrentCultureIgnoreCase))
                {
                    // ok, nothing has changed, no need to add anything
                    return;
                }

                // if items[i] shorter than txt and txt starts with it replace item with txt
                if (item.Length < txt.Length && txt.Substring(0, item.Length).Equals(item, StringComparison.CurrentCultureIgnoreCase))
                {
                    // replace shorter item with larger txt
                    comboBox.Items[index] = txt;
                    // At most one shorter item is replaced per call.
                    return;
                }
            }
            // eine absolut neue ComboBox-Item wurde definiert und wird in die Liste Der ComboBox-Items eingetragen.
            comboBox.Items.Add(txt);
        }

        private void SetCheck(bool value, bool notify)
        {
            // Set every time, even when the checked state does not change.
            resetButtonSpecAny.Visible = !value;
            if (mChecked != value)
            {
                mChecked = value;
                UpdateDesign();
                if (notify)
                {
                    OnPropertyChanged("Checked");
                }
            }
        }

        private void SetCheckFromText(string txt)
        {
            // Text equal to the placeholder counts as empty, so typing exactly the placeholder
            // word checks the control.
            if (txt == SearchText)
            {
                txt = "";
            }
            SetCheck(string.IsNullOrEmpty(txt), true);
        }
        
        private void UpdateDesign()
        {
            // Grey only in the placeholder state without inner focus. While editing or holding a
            // filter, the box shows the highlight colours.
            if (Checked && !PrivateFocused)
            {
                comboBox.StateCommon.ComboBox.Back.Color1 = Color.LightGray;
                comboBox.StateCommon.ComboBox.Content.Color1 = Color.Gray;
            }
            else
            {
                comboBox.StateCommon.ComboBox.Back.Color1 = Color.FromArgb(255, 224, 192);
                comboBox.StateCommon.ComboBox.Content.Color1 = Color.Black;
            }
        }

        #endregion funcs

        #region events

        /// <summary>
        /// Event wird immer ausgeführt, wenn der Text im Anzeigefeld sich ändert.
        /// </summary>
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                // Guards the Checked and Text setters in case a PropertyChanged handler assigns
                // them during these notifications.
                ProtectValueCount++;
                SetCheckFromText(comboBox.Text);
                OnPropertyChanged("Text");
                ProtectValueCount--;

                // We wait some time to see if user's typing...to avoid usless AutoAddItem()
                StratDelayedAddItemTimer();
            }
        }

        /// <summary>
        /// Event wird immer ausgeführt, wenn "resetButtonSpecAny" aufgerufen wurde.
        /// </summary>
        private void resetButtonSpecAny_Click(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                ProtectValueCount++;
                DisableNotifyCount++;

                // der sichtbare Text wird von comboBox in das textFeld gesetzt und darf erst mit den
                // jeweiligen LeaveEvents wieder geändert werden.
                comboBox.Text = (PrivateFocused) ? "" : SearchText;
                // gibt es keinen eingegebenen Text zur Überprüfung,
                // wird der Check auf "true" gesetzt
                SetCheck(true, true);

                DisableNotifyCount--;
                ProtectValueCount--;
            }
        }

        /// <summary>
        /// Enter-Event wird aufgerufen wenn comboBox focused wird
        /// </summary>
        private void comboBox_Enter(object sender, EventArgs e)
        {
            // An empty Text means placeholder state or an empty box. Either way the box is emptied
            // silently so the placeholder is not edited.
            if (string.IsNullOrEmpty(Text))
            {
                DisableNotifyCount++;
                comboBox.Text = "";
                DisableNotifyCount--;
            }
            PrivateFocused = true;
            UpdateDesign();
        }

        /// <summary>
        /// Leave-Event wird aufgerufen wenn comboBox den Focus verliert
        /// </summary>
        private void comboBox_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
            {
                DisableNotifyCount++;
                // The placeholder is restored silently. The checked state was already set by
                // TextChanged when the text was cleared.
                comboBox.Text = SearchText;
                DisableNotifyCount--;
            }
            PrivateFocused = false;
            UpdateDesign();
        }

        /// <summary>
        /// automatische Ausführung eines Eintrags in den Liste der ComboBox-Items,
        /// es wird überprüft ob ein Element ersetzt / eingefügt werden muss.
        /// </summary>
        private void addItemTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each restart yields a single tick.
            addItemTimer.Stop();
            AutoAddItem();
        }

        #region Enter handling

        private void comboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter is treated as an input key and swallowed on KeyDown and KeyUp, so the
                // containing form does not process it as a dialog key.
                e.IsInputKey = true;
            }
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {    
                e.Handled = true;
            }
        }

        private void comboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {    
                e.Handled = true;
            }
        }

        #endregion Enter handling

        #endregion events
    }
}
