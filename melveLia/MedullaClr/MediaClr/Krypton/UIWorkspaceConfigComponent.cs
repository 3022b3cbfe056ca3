using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The panels a user shows or hides: each element joins a workspace page, the ribbon check box
  /// that toggles it and the cell that hosts it. Its shown state is kept in the user's persistent
  /// settings under the element's key; a cell is shown while one of its pages is.
  /// </summary>
  public class UIWorkspaceConfigComponent : Component
  {
    /// <summary>One page that can be shown or hidden.</summary>
    public class Element
    {
      internal UIWorkspaceConfigComponent Owner;

      public Guid Key { get; set; }

      public KryptonPage ElementPage { get; set; }

      public KryptonRibbonGroupCheckBox Checkbox { get; set; }

      public KryptonWorkspaceCell WorkspaceCell { get; set; }

      /// <summary>Whether the program's licence allows the page; null allows it.</summary>
      public Func<bool> FeatureAllowed { get; set; }

      /// <summary>Runs instead of showing the page when it is not allowed.</summary>
      public Action<Element> ClickIfNotAllowed { get; set; }

      /// <summary>Whether the user chose to show the page.</summary>
      public bool PageChecked { get; set; } = true;

      public bool Allowed
      {
        get { return FeatureAllowed == null || FeatureAllowed(); }
      }

      /// <summary>Keeps PageChecked in the user's persistent settings.</summary>
      public void WriteOptionChecked()
      {
        if( Key != Guid.Empty)
          Medulla.PersistentEnvarcSetBool( Envarc_Location.User, Key, PageChecked);
      }

      internal void ReadOptionChecked()
      {
        bool value;
        if( Key != Guid.Empty)
        {
          Medulla.PersistentEnvarcGetBool( Envarc_Location.User, Key, out value, PageChecked);
          PageChecked = value;
        }
      }

      /// <summary>Shows the page and its check box as PageChecked and the licence say.</summary>
      public void Update()
      {
        bool shown = PageChecked && Allowed;
        if( Checkbox != null)
          Checkbox.Checked = shown;
        if( ElementPage != null)
          ElementPage.Visible = shown;
      }

      internal void Checkbox_Click( object sender, EventArgs e)
      {
        if( !Allowed)
        {
          Checkbox.Checked = false;
          ClickIfNotAllowed?.Invoke( this);
          return;
        }
        PageChecked = Checkbox.Checked;
        WriteOptionChecked();
        Update();
        Owner.UpdateWorkspace();
      }
    }

    /// <summary>What CreateElements hands its builder: adds elements and makes their check boxes.</summary>
    public class Context
    {
      private readonly UIWorkspaceConfigComponent mOwner;
      private readonly KryptonRibbonGroupTriple mTriple;

      internal Context( UIWorkspaceConfigComponent owner, KryptonRibbonGroupTriple triple)
      {
        mOwner = owner;
        mTriple = triple;
      }

      public KryptonRibbonGroupCheckBox CreateRGCheckbox( string text)
      {
        KryptonRibbonGroupCheckBox checkbox = new KryptonRibbonGroupCheckBox();
        checkbox.TextLine1 = text;
        checkbox.AutoCheck = true;
        mTriple.Items.Add( checkbox);
        return checkbox;
      }

      public void AddElement( Element element)
      {
        mOwner.Add( element);
      }
    }

    private readonly List<Element> mElements = new List<Element>();

    public UIWorkspaceConfigComponent() { }

    public UIWorkspaceConfigComponent( IContainer container) : this()
    {
      container?.Add( this);
    }

    [DefaultValue( null)]
    public Form MainForm { get; set; }

    /// <summary>The element of the key; one not yet there is added without page.</summary>
    public Element this[Guid key]
    {
      get
      {
        Element element = mElements.Find( e => e.Key == key);
        if( element == null)
          Add( element = new Element { Key = key });
        return element;
      }
    }

    private void Add( Element element)
    {
      element.Owner = this;
      if( element.Checkbox != null)
        element.Checkbox.Click += element.Checkbox_Click;
      mElements.Add( element);
    }

    /// <summary>
    /// Adds a group of check boxes to the tab; the builder registers the elements.
    /// </summary>
    public void CreateElements( KryptonRibbonTab tab, Action<Context> build)
    {
      KryptonRibbonGroup group = new KryptonRibbonGroup();
      KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
      group.Items.Add( triple);
      build( new Context( this, triple));
      tab.Groups.Add( group);
    }

    public void LoadWorkspace()
    {
      foreach( Element element in mElements)
        element.ReadOptionChecked();
      UpdateWorkspace();
    }

    public void SaveWorkspace()
    {
      foreach( Element element in mElements)
        element.WriteOptionChecked();
      Medulla.SavePersistentEnvarc();
    }

    /// <summary>
    /// Shows each element's page as chosen, and each cell while one of its pages shows (a page
    /// that is no element always shows).
    /// </summary>
    public void UpdateWorkspace()
    {
      foreach( Element element in mElements)
        element.Update();
      foreach( Element element in mElements)
      {
        KryptonWorkspaceCell cell = element.WorkspaceCell;
        if( cell == null)
          continue;
        bool any = false;
        foreach( KryptonPage page in cell.Pages)
        {
          Element owner = mElements.Find( e => e.ElementPage == page);
          any |= owner == null || (owner.PageChecked && owner.Allowed);
        }
        cell.Visible = any;
      }
    }
  }
}
