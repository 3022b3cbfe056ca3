/*
 * Keeps a list of filters, set directly or taken from a filter graph, plus an array of the
 * selected filters, and raises FiltersChanged and SelectedFiltersChanged when these change.
 * Setting Filters or FilterGraph both go through SetFilters, which raises FiltersChanged and then
 * clears the selection, so listeners see the list change before the selection change. Every
 * selection change goes through SelectFilters, which decides whether SelectedFiltersChanged fires.
 */
using System;
using System.ComponentModel;

namespace DirectShowLib.GraphMap
{
    public class FilterListComponent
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

        public FilterListComponent()
        {
            InitializeComponent();
            // The selection starts null, so this unselect hits the early return in SelectFilters:
            // SelectedFilters stays null and no event fires during construction.
            Init();
        }

        public FilterListComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            UnselectFilters();
        }

        #endregion

        #region Events

        public event EventHandler FiltersChanged;

        public event EventHandler SelectedFiltersChanged;

        public virtual void OnSelectedFiltersChanged(EventArgs e)
        {
            if (SelectedFiltersChanged != null) 
                SelectedFiltersChanged(this, e);
        }

        public virtual void OnFiltersChanged(EventArgs e)
        {
            if (FiltersChanged != null) 
                FiltersChanged(this, e);
        }

        #endregion

        #region Filters

        FilterList mFilters = null;

        [Browsable(true)]
        [DefaultValue(typeof(FilterList), "null")]
        public FilterList Filters
        {
            get
            {
                return mFilters;
            }
            set
            {
                // Setting the list directly drops any graph link, so FilterGraph reads null
                // afterwards, and no event is raised for that.
                mFilterGraph = null;
                SetFilters(value);
            }
        }

        FilterGraph mFilterGraph = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [DefaultValue(typeof(FilterGraph), "null")]
        public FilterGraph FilterGraph
        {
            get
            {
                return mFilterGraph;
            }
            set
            {
                // Assigning the same graph again does nothing, so its list is not reloaded and the
                // selection is kept.
                if (mFilterGraph != value)
                {
                    mFilterGraph = value;
                    if (mFilterGraph == null)
                        SetFilters(null);
                    else
                        SetFilters(mFilterGraph.Filters);
                }
            }
        }

        /// <summary>
        /// Null until a non-empty selection is first made; after that an empty selection is held as
        /// a zero-length array, never null.
        /// </summary>
        Filter[] mSelectedFilters = null;

        [DefaultValue(typeof(Filter[]), "null")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public Filter[] SelectedFilters
        {
            get
            {
                return mSelectedFilters;
            }
            set
            {
                SelectFilters(value);
            }
        }

        private void SetFilters(FilterList filterList)
        {
            // Compared by reference, so assigning the same list object raises nothing and keeps
            // the selection.
            if (mFilters != filterList)
            {
                mFilters = filterList;
                OnFiltersChanged(EventArgs.Empty);
                // Runs after FiltersChanged, so handlers of that event still see the old
                // selection.
                UnselectFilters();
            }
        }

        #endregion

        public void UnselectFilters()
        {
            SelectedFilters = new Filter[0];
        }

        public void SelectAllFilters()
        {
            // With no list this does nothing and leaves the current selection as it is.
            if (Filters != null)
                SelectedFilters = Filters.ToArray();
        }

        public void SelectFilters(Filter[] filters)
        {
            // Old and new both empty (null or zero-length) counts as no change, and returning here
            // keeps a null selection null.
            if ((mSelectedFilters == null || mSelectedFilters.Length == 0) && (filters == null || filters.Length == 0))
                return;

            if (filters == null)
                filters = new Filter[0];
            if (mSelectedFilters == null)
                mSelectedFilters = new Filter[0];
            // The same array instance is never compared, so editing the returned array in place
            // and passing it back raises no event.
            if (mSelectedFilters != filters)
            {
                bool changed = false;
                // Example: old [A, B] and new [A, B] in a fresh array stores the new array
                // silently, while [B, A] or [A] raises the event; order counts and items are
                // compared with !=.
                if (filters.Length != mSelectedFilters.Length)
                    changed = true;
                else
                {
                    for (int i = 0; i < mSelectedFilters.Length; i++)
                        if (mSelectedFilters[i] != filters[i])
                        {
                            changed = true;
                            break;
                        }
                }
                // The caller's array is kept, not copied, even when no event fires.
                mSelectedFilters = filters;
                if (changed)
                    OnSelectedFiltersChanged(EventArgs.Empty);
            }
        }

        public void SelectFilter(Filter filter)
        {
            // A null filter clears the selection instead of selecting an array that holds null.
            if (filter == null)
                UnselectFilters();
            else
                SelectFilters(new Filter[] { filter });
        }
    }
}
