/*
 * Turns exceptions into error dialogs and can write a diagnostic report for support. At run time
 * EndInit subscribes to Application.ThreadException, and the Disposed handler unsubscribes. An
 * unhandled UI-thread exception is logged to Observer.Default and passed to HandleException.
 * HandleException looks for a ConversionException in the inner-exception chain and picks a
 * Perform* method by its type. Each Perform* method, and each public Show* method, first calls
 * ResetDialogDefinitions, then fills the shared Dialog* fields, then calls the private ShowDialog.
 * If the user clicks the help link, ShowObserverDialog saves the Observer log to a timestamped
 * file, opens its folder and can start a mail message.
 */
using System;
using System.Runtime;
using System.ComponentModel;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using DirectShowLib.Conversion;
using static DirectShowLib.Conversion.Exceptions;
using DirectShowLib.GraphMap;

namespace melveLia.Mercalli.UI
{
  [ToolboxItem(false)]
  public partial class ErrorReportComponent : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
  {
    /// <summary>
    /// The Dialog* fields carry one dialog's settings from a Perform* or Show* method to
    /// ShowDialog. They are reset before each use, so no values carry over from the previous
    /// dialog.
    /// </summary>
    private String DialogHeadlineText;
    private String DialogBodyText;
    private String DialogOptionText;
    private Boolean DialogCancelVisible;
    private Boolean DialogWithObserver;
    private CustomDialogType DialogType = CustomDialogType.Error;
    private FilterGraphComponent mFilterGraphComponent;

    public ErrorReportComponent()
      : base()
    {
      InitializeComponent();
      Init();
    }

    /// <summary>
    /// When the container is disposed, the component is disposed with it, and its Disposed handler
    /// detaches the ThreadException subscription.
    /// </summary>
    public ErrorReportComponent(System.ComponentModel.IContainer container)
      : base()
    {
      container.Add(this);

      InitializeComponent();
      Init();
    }

    private void Init()
    {
      this.Disposed += new EventHandler(ErrorReportComponent_Disposed);
    }

    /// <summary>
    /// Removing the handler here balances the subscription made in EndInit. An equal delegate to
    /// the same method is enough for the removal to match.
    /// </summary>
    void ErrorReportComponent_Disposed(object sender, EventArgs e)
    {
      System.Windows.Forms.Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
    }

    /// <summary>
    /// The exception is logged before the dialog opens, so it reaches the log even if showing the
    /// dialog fails.
    /// </summary>
    void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
      Observer.Default.WriteException(e.Exception);

      this.HandleException(e.Exception);
    }

    public void BeginInit()
    {
    }

    /// <summary>
    /// Designer-generated code calls EndInit after setting the component's properties. In the
    /// designer no global handler is attached, so only the running application routes UI-thread
    /// exceptions here.
    /// </summary>
    public void EndInit()
    {
      if (!base.DesignMode)
      {
        System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
      }
    }

    [Category("Linking")]
    public FilterGraphComponent FilterGraphComponent
    {
      [DebuggerStepThrough]
      get
      {
        return this.mFilterGraphComponent;
      }
      set
      {
        this.mFilterGraphComponent = value;
      }
    }

    public static String GetHelpFromButtonText
    {
      [DebuggerStepThrough]
      get
      {
        return Properties.Resources.DialogButtonGetHelp;
      }
    }

    /// <summary>
    /// The dialog is shown first. The exception is then wrapped in an IgnoreException and thrown,
    /// so callers still stop. HandleException does nothing for any exception that
    /// IgnoreException.Ignore flags.
    /// </summary>
    public void HandleExceptionAndThrow(Exception e)
    {
      this.HandleException(e);

      throw new melveLia.Mercalli.Core.IgnoreException(e);
    }

    public void HandleException(Exception e)
    {
      if (IgnoreException.Ignore(e) == false)
      {
        // Build-graph and file errors get their own dialog layouts. Any other ConversionException
        // gets the generic layout. An exception chain with no ConversionException is shown as a
        // plain runtime error.
        ConversionException conversionException = GetFirstInnerConversionException(e);
        if (conversionException != null)
        {
          if (conversionException is BuildGraphException)
          {
            PerformBuildGraphException((BuildGraphException)conversionException);
          }
          else if (conversionException is FileException)
          {
            PerformFileException((FileException)conversionException);
          }
          else
          {
            PerformConversionException(conversionException);
          }
        }
        else
        {
          PerformUnknownException(e);
        }
      }
    }

    public void ShowErrorDialog(String message)
    {
      this.ResetDialogDefinitions();
      this.DialogBodyText = message;
      this.DialogType = CustomDialogType.Error;
      this.ShowDialog();
    }

    /// <summary>
    /// The option text becomes an extra button marked Important. The caller reads the returned
    /// result to see which button was pressed.
    /// </summary>
    public CustomDialogResult ShowErrorOptionDialog(String message, String optionText)
    {
      this.ResetDialogDefinitions();
      this.DialogBodyText = message;
      this.DialogType = CustomDialogType.Error;
      this.DialogOptionText = optionText;
      return this.ShowDialog();
    }

    public CustomDialogResult ShowErrorOptionDialog_DisableAudio(String message)
    {
      return this.ShowErrorOptionDialog(message, Properties.Resources.DialogButtonDisableAudio);
    }

    #region Assembly Accessor Tools

    public static System.Reflection.Assembly MainAssembly
    {
      get { return System.Reflection.Assembly.GetEntryAssembly(); }
    }

    public static String AssemblyFullVersion
    {
      get { return MainAssembly.GetName().Version.ToString(); }
    }

    /// <summary>
    /// ToString(3) gives Major.Minor.Build, for example "1.2.3" for version 1.2.3.4. ToString(2)
    /// below gives "1.2".
    /// </summary>
    public static String AssemblyMidVersion
    {
      get { return MainAssembly.GetName().Version.ToString(3); }
    }

    public static String AssemblyShortVersion
    {
      get { return MainAssembly.GetName().Version.ToString(2); }
    }

    /// <summary>
    /// The product name is also the first part of the report file name built in GetObserverFile.
    /// </summary>
    public static String AssemblyProduct
    {
      get
      {
        // Get all product attributes on the main assembly
        object[] attributes = MainAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
        // If there aren't any product attributes, return an empty string
        if (attributes.Length == 0)
          return "";
        // If there is a product attribute, return its value
        return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
      }
    }

    public static String AssemblyCopyright
    {
      get
      {
        // Get all Copyright attributes on the main assembly
        object[] attributes = MainAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
        // If there aren't any Copyright attributes, return an empty string
        if (attributes.Length == 0)
          return "";
        // If there is a Copyright attribute, return its value
        return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
      }
    }

    public static String AssemblyCompany
    {
      get
      {
        // Get all Company attributes on the main assembly
        object[] attributes = MainAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
        // If there aren't any Company attributes, return an empty string
        if (attributes.Length == 0)
          return "";
        // If there is a Company attribute, return its value
        return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
      }
    }

    public static System.DateTime AssemblyDateTime
    {
      get
      {
        // The build number counts days since 1 January 2000, and each revision step is two
        // seconds. For example, Build 10 with Revision 1800 gives ten days after the base date, at
        // 01:00 (3600 seconds).
        Version v = MainAssembly.GetName().Version;
        DateTime d = new DateTime(2000, 1, 1).AddDays(v.Build);
        // each revision is 2 seconds after midnight
        DateTime dt = d.AddSeconds(v.Revision*2);
        return dt;
      }
    }

    #endregion

    private void ResetDialogDefinitions()
    {
      this.DialogHeadlineText = null;
      this.DialogBodyText = null;
      this.DialogOptionText = null;
      this.DialogType = CustomDialogType.Error;
      this.DialogCancelVisible = false;
      // The help link is on by default. Every dialog shown through ShowDialog offers it unless a
      // caller turns it off afterward.
      this.DialogWithObserver = true;
    }

    private void PerformConversionException(ConversionException e)
    {
      this.ResetDialogDefinitions();
      // For Unknown and NotImplemented errors, the exception's own message is preferred and the
      // generic error text is only a fallback. Every other error code always shows its generic
      // text.
      if (e.Error == ConversionError.Unknown | e.Error == ConversionError.NotImplemented)
      {
        if (!String.IsNullOrEmpty(e.Message))
        {
          this.DialogBodyText = e.Message;
        }
        else
        {
          this.DialogBodyText = e.Error.GetErrorText();
        }
      }
      else
      {
        this.DialogBodyText = e.Error.GetErrorText();
      }
      this.DialogType = CustomDialogType.Error;
      this.ShowDialog();
    }

    private void PerformBuildGraphException(BuildGraphException e)
    {
      this.ResetDialogDefinitions();
      this.DialogType = CustomDialogType.Error;
      // The generic error text is the starting body. For a render graph with a failed HRESULT, it
      // may be replaced or extended below.
      this.DialogBodyText = e.Error.GetErrorText();

      if (e.GraphBuilder is RenderGraphBuilder)
      {
        RenderGraphBuilder rgb = e.GraphBuilder as RenderGraphBuilder;
        if (rgb != null)
        {
          this.DialogHeadlineText = melveLia.Mercalli.UI.Properties.Resources.DialogCaptionOpenMediaFile;
          // A negative HRESULT means the last graph call failed. One specific HRESULT replaces the
          // body with the HRESULT text plus the codec hint. IncompleteConversion replaces the body
          // with the HRESULT text. Any other failure appends the HRESULT text to the error text.
          if (rgb.LastHResult < 0)
          {
            SimplifyMediaInfo smi = rgb.StreamMediaInfo;
            if (rgb.LastHResult == -2147220945) // VFW_E_INVALID_FILE_FORMAT
            {
              this.DialogBodyText = rgb.LastHResultText + "\n" + melveLia.Mercalli.UI.Properties.Resources.MsgInstallRequiredCodec;
            }
            else if (e.Error == ConversionError.IncompleteConversion)
            {
              this.DialogBodyText = rgb.LastHResultText;
            }
            else
            {
              this.DialogBodyText += "\n" + rgb.LastHResultText;
            }
            if (smi != null)
            {
              this.DialogBodyText += "\nStream: " + smi.ToString();
            }
          }

          // The file name is appended for every render-graph failure, including when LastHResult
          // is not negative.
          this.DialogBodyText += "\n\n" + melveLia.Mercalli.UI.Properties.Resources.LabelFileName + "\n" + rgb.FileName;
        }
      }
      else if (e.GraphBuilder is EncodeGraphBuilder)
      {
        EncodeGraphBuilder egb = e.GraphBuilder as EncodeGraphBuilder;
        if (egb != null)
        {
          // An encode-graph failure only gets a different headline. Its body stays the generic
          // error text.
          this.DialogHeadlineText = melveLia.Mercalli.UI.Properties.Resources.DialogCaptionPrepareMediaForExport;
        }
      }
      this.ShowDialog();
    }

    private void PerformFileException(FileException e)
    {
      this.ResetDialogDefinitions();
      this.DialogType = CustomDialogType.Error;
      // The file name is used as the headline and is repeated in the body. How it is labelled
      // depends on the error code.
      this.DialogHeadlineText = e.FileName;
      this.DialogBodyText = e.Error.GetErrorText();

      switch (e.Error)
      {
        default:
          this.DialogBodyText += "\n\n" + e.FileName;
          break;
        case ConversionError.FileNotReadable:
          this.DialogBodyText += "\n\n" + melveLia.Mercalli.UI.Properties.Resources.LabelFileName + "\n" + e.FileName;
          break;
        case ConversionError.PathNotFound:
          this.DialogBodyText += "\n\n" + melveLia.Mercalli.UI.Properties.Resources.LabelPath + "\n" + e.FileName;
          break;
      }

      this.ShowDialog();
    }

    private void PerformUnknownException(Exception e)
    {
      this.ResetDialogDefinitions();
      this.DialogHeadlineText = "Runtime Error";
      this.DialogBodyText = e.Message;
      this.DialogType = CustomDialogType.Error;
      this.ShowDialog();
    }

    /// <summary>
    /// Exceptions thrown while building or showing the dialog are caught and shown in a MessageBox.
    /// This keeps a failure in the error handler from escaping back into the ThreadException path.
    /// If that happens, the result stays Cancel.
    /// </summary>
    private CustomDialogResult ShowDialog()
    {
      CustomDialogResult dr = CustomDialogResult.Cancel;
      try
      {
        using (CustomDialogForm d = new CustomDialogForm())
        {
          d.DialogType = this.DialogType;
          d.CancelButtonVisible = this.DialogCancelVisible;

          d.Headline = this.DialogHeadlineText;
          d.SetBodyText(this.DialogBodyText);

          if (!String.IsNullOrEmpty(this.DialogOptionText))
          {
            d.OptionAText = this.DialogOptionText;
            d.OptionAType = CustomDialogOptionType.Important;
          }

          if (this.DialogWithObserver)
          {
            d.LinkLabelText = GetHelpFromButtonText;
            d.LinkVisible = true;
            d.LinkEventType = CustomDialogEventType.Close;
          }

          dr = d.ShowDialog();
        }

        // The link closes the dialog with the Link result, and only then does the report flow
        // start. If no FilterGraphComponent is set, the graph capture is skipped.
        if (dr == CustomDialogResult.Link)
        {
          ShowObserverDialog(this.FilterGraphComponent);
        }
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message);
      }

      return dr;
    }

    /// <summary>
    /// Walks the whole InnerException chain and overwrites the result at each match, so the deepest
    /// ConversionException wins. For example, Exception → ConversionException A → IOException →
    /// ConversionException B returns B. The result is null if the chain has none or e is null.
    /// </summary>
    private ConversionException GetFirstInnerConversionException(Exception e)
    {
      ConversionException res = null;

      for (;e != null; e = e.InnerException)
      {
        if (e is ConversionException)
        {
          res  = (ConversionException)e;
        }
      }
      return res;
    }

    /// <summary>
    /// Writes the report first, then tells the user the file name. Only the OK button goes on to
    /// start the mail message. This passes withDetails as false, so registered filters are not
    /// listed on this path.
    /// </summary>
    public static void ShowObserverDialog(FilterGraphComponent filterGraph)
    {
      String fileName = GetObserverFile();
      SaveAndShowObserverFile(fileName, filterGraph, false);

      using (CustomDialogForm d = new CustomDialogForm())
      {
        d.DialogType = CustomDialogType.Information;
        d.CancelButtonVisible = true;
        d.OkButtonVisible = true;
        d.Headline = melveLia.Mercalli.UI.Properties.Resources.DialogButtonGetHelp;
        d.SetBodyText(melveLia.Mercalli.UI.Properties.Resources.MsgButtonGetHelp + "\n" + Path.GetFileName(fileName));

        if (d.ShowDialog() == CustomDialogResult.OK)
        {
          OpenEmailClient(fileName);
        }
      }
    }

    /// <summary>
    /// Builds a name of the form Product-Major_Minor_Build_Revision--yyyy-MM-dd--HH-mm-ss. It sits
    /// in the melveLia\Reports folder under the user's roaming application data folder.
    /// CreateDirectory creates both levels if they are missing and does nothing if they exist.
    /// </summary>
    private static String GetObserverFile()
    {
      DateTime dt = DateTime.Now;
      String reportPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

      String timeInfo = String.Format("{0:0000}-{1:00}-{2:00}--{3:00}-{4:00}-{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
      Version v = MainAssembly.GetName().Version;
      String versionInfo = String.Format("{0}_{1}_{2}_{3}", v.Major, v.Minor, v.Build, v.Revision);
      String filename = String.Format("{0}-{1}--{2}", AssemblyProduct, versionInfo, timeInfo);
      reportPath = Path.Combine(reportPath, "melveLia");
      reportPath = Path.Combine(reportPath, "Reports");
      Directory.CreateDirectory(reportPath);

      filename = Path.Combine(reportPath, filename);
      filename = Path.ChangeExtension(filename, "gz");

      return filename;
    }

    private static void OpenEmailClient(String fileName)
    {
      String body = melveLia.Mercalli.UI.Properties.Resources.MsgEmailAttachFile;
      // Spaces in the body text become underscores so the mailto link stays free of raw spaces.
      // The subject uses the report file name without its extension.
      String link = String.Format("mailto:{0}?subject=Report__{1}&body={2}",
          "support@vendor.example", Path.GetFileNameWithoutExtension(fileName), body.Replace(' ', '_'));
      // Process.Start hands the mailto link to the shell, which opens the default mail handler.
      Process.Start(link);
    }

    private static void ObserverCaptureGraph(FilterGraphComponent filterGraph)
    {
      // Nothing is recorded for a missing graph or one that is not loaded.
      if (filterGraph == null || filterGraph.Loaded == false)
      {
        return;
      }

      try
      {
        Observer.Default.EnterSequence("Loaded Filter Graph");
        Observer.Default.WriteEvent(ObserverInterest.Information, filterGraph.GraphBuilder, "Filter Graph");
      }
      finally
      {
        // LevelSequence runs in finally, so the sequence opened by EnterSequence is closed even if
        // WriteEvent throws.
        Observer.Default.LevelSequence();
      }
    }

    private static void ObserverCaptureRegisteredDShowFilters()
    {
      try
      {
        Observer.Default.EnterSequence("Registered DShow Filters");
        Observer.Default.WriteEvent(ObserverInterest.Information, CaptureMap.RegisteredFilters(), "Registered DShow Filters");
      }
      finally
      {
        Observer.Default.LevelSequence();
      }
    }

    /// <summary>
    /// The order matters. Optional captures and pending exceptions are written into the Observer
    /// log before it is saved, and the folder is opened only after the file exists. Any failure is
    /// shown in a MessageBox and not rethrown, so ShowObserverDialog still shows its help dialog
    /// afterward.
    /// </summary>
    private static void SaveAndShowObserverFile(String fileName, FilterGraphComponent filterGraph, Boolean withDetails)
    {
      try
      {
        if (filterGraph != null)
        {
          ObserverCaptureGraph(filterGraph);
        }

        if (withDetails)
        {
          ObserverCaptureRegisteredDShowFilters();
        }

        Observer.Default.WriteUnprotocolledExceptions();
        Observer.Default.SaveAsXmlFile(fileName);

        Process.Start(Path.GetDirectoryName(fileName));
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }


  }

}
