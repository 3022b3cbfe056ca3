/*
 * Holds a list of pins and the selected pins among them, and can follow a FilterListComponent so
 * that its pin list is rebuilt from the pins of that component's selected filters. Linking
 * subscribes to the filter component's SelectedFiltersChanged, and each time it fires the pin list
 * is rebuilt when LookAtFilterListComponent is true, then every pin is selected when
 * ChangeOfFilterListSelectAllPins is true. Replacing Pins raises PinsChanged and then clears the
 * selection, and every selection change goes through SelectPins, which raises SelectedPinsChanged
 * only when the contents differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DirectShowLib.GraphMap
{
    public class PinListComponent
        : Component
    {
        #region Init

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public PinListComponent()
        {
            // SelectedPins starts null and stays null until a non-empty selection is made.
            InitializeComponent();
        }

        public PinListComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Events

        public event EventHandler PinsChanged;

        public event EventHandler SelectedPinsChanged;

        public virtual void OnSelectedPinsChanged(EventArgs e)
        {
            if (SelectedPinsChanged != null) 
                SelectedPinsChanged(this, e);
        }

        public virtual void OnPinsChanged(EventArgs e)
        {
            if (PinsChanged != null) 
                PinsChanged(this, e);
        }

        #endregion

        #region Pins

        PinList mPins = null;

        [DefaultValue(typeof(PinList), "null")]
        [Browsable(true)]
        public PinList Pins
        {
            get
            {
                return mPins;
            }
            set
            {
                // Compared by reference, so assigning the same list raises nothing and keeps the
                // selection.
                if (mPins != value)
                {
                    mPins = value;
                    OnPinsChanged(EventArgs.Empty);
                    // Runs after PinsChanged, so handlers of that event still see the old
                    // selection.
                    UnselectPins();
                }
            }
        }

        Pin[] mSelectedPins = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [DefaultValue(typeof(Pin[]), "null")]
        public Pin[] SelectedPins
        {
            get
            {
                return mSelectedPins;
            }
            set
            {
                SelectPins(value);
            }
        }

        #endregion

        #region FilterListComponent

        FilterListComponent mFilterListComponent= null;

        public FilterListComponent FilterListComponent
        {
            get
            {
                return mFilterListComponent;
            }
            set
            {
                if (mFilterListComponent != value)
                {
                    if (mFilterListComponent != null)
                    {
                        // A new delegate for the same target and method compares equal, so this
                        // removal detaches the handler added when the old component was linked.
                        mFilterListComponent.SelectedFiltersChanged -= new EventHandler(mFilterListComponent_SelectedFiltersChanged);
                    }
                    mFilterListComponent = value;
                    if (mFilterListComponent != null)
                    {
                        mFilterListComponent.SelectedFiltersChanged += new EventHandler(mFilterListComponent_SelectedFiltersChanged);
                    }
                    // Linking rebuilds the list at once but, unlike the event handler, selects
                    // nothing, so the replaced list starts unselected; with the flag off, Pins is
                    // left untouched.
                    if (LookAtFilterListComponent)
                    {
                        UpdateValuesFromFilterListComponent();
                    }
                }
            }
        }

        private void UpdateValuesFromFilterListComponent()
        {
            // Unlinking sets Pins to null, which raises PinsChanged and clears the selection if a
            // list was held.
            if (FilterListComponent == null)
                Pins = null;
            else
            {
                System.Collections.ArrayList ret = new System.Collections.ArrayList();
                // A null filter selection yields an empty PinList rather than a null one.
                if (FilterListComponent.SelectedFilters != null)
                    foreach (Filter filter in FilterListComponent.SelectedFilters)
                        ret.AddRange(filter.Pins);
                // Example: selected filters with 2 and 3 pins give a new PinList of 5 pins, in
                // filter order and then each filter's pin order. A new list object is built on
                // each call.
                Pins =new PinList((Pin[])ret.ToArray(typeof(Pin)));
            }
        }

        void mFilterListComponent_SelectedFiltersChanged(object sender, EventArgs e)
        {
            // Order matters: rebuilding replaces Pins and clears the selection, so selecting all
            // afterwards picks from the new list instead of being undone.
            if (LookAtFilterListComponent)
                UpdateValuesFromFilterListComponent();
            // With LookAtFilterListComponent false this still selects every pin of the current,
            // unrebuilt list.
            if (ChangeOfFilterListSelectAllPins)
                SelectAllPins();
        }

        #endregion

        /// <summary>
        /// Only read when linking or when the filter selection changes; switching it on later does
        /// not rebuild the list by itself.
        /// </summary>
        bool mLookAtFilterListComponent = true;

        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        public bool LookAtFilterListComponent
        {
            get
            {
                return mLookAtFilterListComponent;
            }
            set
            {
                mLookAtFilterListComponent = value;
            }
        }

        bool mChangeOfFilterListSelectAllPins = true;

        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        public bool ChangeOfFilterListSelectAllPins
        {
            get
            {
                return mChangeOfFilterListSelectAllPins;
            }
            set
            {
                mChangeOfFilterListSelectAllPins = value;
            }
        }

        public void UnselectPins()
        {
            SelectedPins = new Pin[0];
        }

        public void SelectAllPins()
        {
            if (Pins != null)
                SelectedPins = Pins.ToArray();
        }

        /// <summary>
        /// Works like FilterListComponent.SelectFilters: null and empty count alike, the same array
        /// instance is ignored, and otherwise the caller's array is stored uncopied and the event
        /// fires only if length or any element by position differs.
        /// </summary>
        public void SelectPins(Pin[] pins)
        {
            if ((mSelectedPins == null || mSelectedPins.Length == 0) && (pins == null || pins.Length == 0))
                return;

            if (pins == null)
                pins = new Pin[0];
            if (mSelectedPins == null)
                mSelectedPins = new Pin[0];
            if (mSelectedPins != pins)
            {
                bool changed = false;
                if (pins.Length != mSelectedPins.Length)
                    changed = true;
                else
                {
                    // Example: old [P1, P2] and new [P1, P2] in a fresh array is stored silently,
                    // while [P2, P1] raises the event.
                    for (int i = 0; i < mSelectedPins.Length; i++)
                        if (mSelectedPins[i] != pins[i])
                        {
                            changed = true;
                            break;
                        }
                }
                mSelectedPins = pins;
                if (changed)
                    OnSelectedPinsChanged(EventArgs.Empty);
            }
        }

        public void SelectPin(Pin pin)
        {
            // A null pin clears the selection instead of selecting an array that holds null.
            if (pin == null)
                UnselectPins();
            else
                SelectPins(new Pin[] { pin });
        }
    }
}
