using System.Collections.Generic;

namespace DirectShowLib.Conversion.Export 
{
  /// <summary>
  /// List of export configurations
  /// </summary>
  public class ExporterList : List<Exporter>
  {
  }
}
