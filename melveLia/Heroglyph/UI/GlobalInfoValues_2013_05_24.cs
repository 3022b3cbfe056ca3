/*
 * Gives typed access to IGenomeValue trees, the keyed values a WindowManager holds or receives, by
 * reading and writing named keys such as "id", "enabled" or "list/…" through ReadInt32,
 * ReadString, SetString and ValueHelper. Most wrappers keep their value in a public GenomeValue
 * field: Current wraps what the manager already holds in an EnumValues slot, while Empty wraps a
 * fresh value from MakeValue that the caller fills and hands back with SendAndDispose. After
 * SendAndDispose the field is null, so the wrapper must not be touched again. MakeProduction
 * builds nested list, stock and target entries, DomainStatus turns attribute strings into enum
 * values with fallbacks, and LoadableImage asks, through its RequestValue base, whether a file can
 * be loaded.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Specialized;

using melveLia.UI;
using melveLia.UI.Video;

using melveLiaIntuiUiV1;

using melveLia.Heroglyph.UI.Productions;

#endregion Using directives

namespace melveLia.Heroglyph.UI
{
   /// <summary>
   /// Gettr/Settr Bevel design informations.
   /// </summary>
   public class BevelDesignInfo
   {
      #region Construction
      /// <summary>
      /// Stores gv without a check; with a null gv every property throws on its first access,
      /// because each one calls straight into GenomeValue.
      /// </summary>
      public BevelDesignInfo (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      /// <summary>
      /// Wraps whatever wm.Values returns for the BevelDesignInfo slot, so the reads below go
      /// against the manager's stored value, not a fresh one.
      /// </summary>
      public static BevelDesignInfo Current (WindowManager wm)
      {
         return new BevelDesignInfo(wm.Values[EnumValues.BevelDesignInfo]);
      }

      /// <summary>
      /// Fresh value to be filled through the setters and then passed to SendAndDispose; nothing is
      /// sent before that call.
      /// </summary>
      public static BevelDesignInfo Empty (WindowManager wm)
      {
         return new BevelDesignInfo(wm.MakeValue());
      }

      /// <summary>
      /// Call once, after all setters: the value goes to the manager under the BevelDesignInfo slot
      /// and the field is then nulled, so any later property access throws.
      /// </summary>
      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.BevelDesignInfo, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      /// <summary>
      /// Only a stored 0 reads as false; any other integer, e.g. 1, -1 or 2, reads as true.
      /// Read-only, like Used, so the flag is only ever set by whoever fills the value.
      /// </summary>
      public bool Enabled
      {
         get { return GenomeValue.ReadInt32("enabled") == 0 ? false : true; }
      }

      public bool Used
      {
         get { return GenomeValue.ReadInt32("used") == 0 ? false : true; }
      }

      /// <summary>
      /// Identifier kept as a plain string under the key "id"; the same key is used by every
      /// wrapper here that has an ID.
      /// </summary>
      public string ID
      {
         get { return GenomeValue.ReadString("id"); }
         set { GenomeValue.SetString("id", value); }
      }
   }
   
   /// <summary>
   /// Design infromation container class.
   /// </summary>
   public class AuraDesignInfo
   {
      #region Construction
      /// <summary>
      /// Same Current/Empty/SendAndDispose pattern as the bevel wrapper, bound to the
      /// AuraDesignInfo slot, plus texture, colour and image fields.
      /// </summary>
      public AuraDesignInfo (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static AuraDesignInfo Current (WindowManager wm)
      {
         return new AuraDesignInfo(wm.Values[EnumValues.AuraDesignInfo]);
      }

      public static AuraDesignInfo Empty (WindowManager wm)
      {
         return new AuraDesignInfo(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.AuraDesignInfo, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      /// <summary>
      /// True if aura design info is enabled.
      /// </summary>
      public bool Enabled
      {
         get { return GenomeValue.ReadInt32("enabled")==0?false:true; }
      }

      /// <summary>
      /// True if aura design info often used.
      /// </summary>
      public bool Used
      {
         get { return GenomeValue.ReadInt32("used")==0?false:true; }
      }

      /// <summary>
      /// Aura Type
      /// </summary>
      public TextureCategory Type
      {
         // Type, Color and ImagePath read and write through ValueHelper, so the key names and the
         // string encoding for these three live in that helper, not in this class.
         get { return ValueHelper.GetTextureCategory(GenomeValue); }
         set { ValueHelper.SetTextureCategory(GenomeValue, value); }
      }

      /// <summary>
      /// Solid color of aura.
      /// </summary>
      public Color Color
      {
         get { return ValueHelper.GetColor(GenomeValue); }
         set { ValueHelper.SetColor(GenomeValue, value); }
      }

      /// <summary>
      /// Image path or image full file name.
      /// </summary>
      public string ImagePath
      {
         get { return ValueHelper.GetImagePath(GenomeValue); }
         set { ValueHelper.SetImagePath(GenomeValue, value); }
      }

      public string ID
      {
         get { return GenomeValue.ReadString("id"); }
         set { GenomeValue.SetString("id", value); }
      }
   }

   /// <summary>
   /// Gettr/Settr Glow design informations.
   /// </summary>
   public class GlowDesignInfo
   {
      #region Construction
      /// <summary>
      /// Glow wrapper with the same enabled/used/id fields and lifecycle as the bevel wrapper,
      /// bound to the GlowDesignInfo slot.
      /// </summary>
      public GlowDesignInfo (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static GlowDesignInfo Current (WindowManager wm)
      {
         return new GlowDesignInfo(wm.Values[EnumValues.GlowDesignInfo]);
      }

      public static GlowDesignInfo Empty (WindowManager wm)
      {
         return new GlowDesignInfo(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.GlowDesignInfo, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      public bool Enabled
      {
         get { return GenomeValue.ReadInt32("enabled") == 0 ? false : true; }
      }

      public bool Used
      {
         get { return GenomeValue.ReadInt32("used") == 0 ? false : true; }
      }

      public string ID
      {
         get { return GenomeValue.ReadString("id"); }
         set { GenomeValue.SetString("id", value); }
      }
   }

   /// <summary>
   /// Mask design values: the same lifecycle and flags as the other design wrappers, plus size,
   /// type flags, an invert flag and font or image names.
   /// </summary>
   public class MaskDesignInfo
   {
      #region Construction
      public MaskDesignInfo (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static MaskDesignInfo Current (WindowManager wm)
      {
         return new MaskDesignInfo(wm.Values[EnumValues.MaskDesignInfo]);
      }

      public static MaskDesignInfo Empty (WindowManager wm)
      {
         return new MaskDesignInfo(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.MaskDesignInfo, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      public bool Enabled
      {
         get { return GenomeValue.ReadInt32("enabled")==0?false:true; }
      }

      public bool Used
      {
         get { return GenomeValue.ReadInt32("used")==0?false:true; }
      }

      public TextureCategory Type
      {
         get { return ValueHelper.GetTextureCategory(GenomeValue); }
         set { ValueHelper.SetTextureCategory(GenomeValue, value); }
      }

      public string ID
      {
         get { return GenomeValue.ReadString("id"); }
         set { GenomeValue.SetString("id", value); }
      }

      public SizeF Size
      {
         // Width and height are two separate float keys under "size/"; each is read separately and
         // narrowed to float before building the SizeF.
         get { return new SizeF((float)GenomeValue.ReadFloat("size/width"), (float)GenomeValue.ReadFloat("size/height")); }
      }

      public int TypeFlags
      {
         // Raw bit field that IsFont and IsImage test; a stored 0 makes both of them false.
         get { return GenomeValue.ReadInt32("typeflags"); }
      }

      /// <summary>
      /// Bit values for TypeFlags; they are independent, so flags 3 make IsFont and IsImage both
      /// true, and 2 makes only IsImage true.
      /// </summary>
      const int fltTextType = 1;
      const int fltImageType = 2;

      public bool IsFont
      {
         get { return (TypeFlags & fltTextType) != 0; }
      }

      public bool IsImage
      {
         get { return (TypeFlags & fltImageType) != 0; }
      }

      /// <summary>
      /// The getter is true only for a stored value above 0, while the setter writes 1 or -1, never
      /// 0. A stored 0 therefore reads the same as -1, i.e. false.
      /// </summary>
      public bool Inverted
      {
         get { return GenomeValue.ReadInt32("invert") > 0; }
         set { GenomeValue.SetInt32("invert", (bool)value ? 1 : -1); }
      }

      /// <summary>
      /// FontName is read-only, while ImageName can be written; ImageName uses the key "imagepath".
      /// </summary>
      public string FontName
      {
         get { return GenomeValue.ReadString("fontname"); }
      }

      public string ImageName
      {
         get { return GenomeValue.ReadString("imagepath"); }
         set { GenomeValue.SetString("imagepath", value); }
      }
   }

   /// <summary>
   /// Carries only an identifier string for the SymbolInfo slot, with the same Empty/SendAndDispose
   /// lifecycle as the design wrappers.
   /// </summary>
   public class SymbolInfo
   {
      #region Construction
      public SymbolInfo (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static SymbolInfo Current (WindowManager wm)
      {
         return new SymbolInfo(wm.Values[EnumValues.SymbolInfo]);
      }

      public static SymbolInfo Empty (WindowManager wm)
      {
         return new SymbolInfo(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.SymbolInfo, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      public string ID
      {
         get { return GenomeValue.ReadString("id"); }
         set { GenomeValue.SetString("id", value); }
      }
   }
   
   /// <summary>
   /// Wraps the effect phase ("level") chosen for the EffectLevel slot and maps effect preset slots
   /// onto those phases.
   /// </summary>
   public class EffectLevel
   {
      #region Construction
      public EffectLevel (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static EffectLevel Current (WindowManager wm)
      {
         return new EffectLevel(wm.Values[EnumValues.EffectLevel]);
      }

      public static EffectLevel Empty (WindowManager wm)
      {
         return new EffectLevel(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.EffectLevel, GenomeValue);
         GenomeValue = null;
      }

      /// <summary>
      /// Groups preset slots by the phase they belong to: the total-effect presets (title, diashow,
      /// videowall) give Total, the in presets give In and the out presets give Out. Any other
      /// EnumValues, e.g. a non-preset slot, gives None. Example: PresetTravelLineOutEffect → Out,
      /// PresetDiashowTextInEffect → In.
      /// </summary>
      public static FxLevel FxLevelFromEffectPreset (EnumValues ev)
      {
         switch (ev)
         {
            case EnumValues.PresetTitelTotalEffect:
            case EnumValues.PresetDiashowEffect:
            case EnumValues.PresetVideowallEffect:
               return FxLevel.Total;

            case EnumValues.PresetTitelInEffect:
            case EnumValues.PresetTravelLineInEffect:
            case EnumValues.PresetTravelerObjectInEffect:
            case EnumValues.PresetDiashowTextInEffect:
            case EnumValues.PresetVideowallInEffect:
               return FxLevel.In;

            case EnumValues.PresetTitelOutEffect:
            case EnumValues.PresetTravelLineOutEffect:
            case EnumValues.PresetTravelerObjectOutEffect:
            case EnumValues.PresetVideowallOutEffect:
               return FxLevel.Out;

            default:
               return FxLevel.None;
         }
      }
      #endregion
      public IGenomeValue GenomeValue;

      public FxLevel Level
      {
         get { string fxLevel = GenomeValue.ReadString("level");
               // Stored as the enum member name. A null or empty string yields None; any other
               // text goes to Enum.Parse, which is case-sensitive and throws ArgumentException for
               // a name FxLevel does not have.
               return String.IsNullOrEmpty(fxLevel)==true ? FxLevel.None : (FxLevel)Enum.Parse(typeof(FxLevel), fxLevel); }
         // Writes value.ToString(), so named members round-trip through the getter unchanged.
         set { GenomeValue.SetString("level", value.ToString()); }
      }
   }

   /// <summary>
   /// Read-only view of which effect phases are marked as used; it has no Empty or SendAndDispose,
   /// so it is only obtained through Current.
   /// </summary>
   public class EffectLevelStatus
   {
      #region Construction
      public EffectLevelStatus (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static EffectLevelStatus Current (WindowManager wm)
      {
         return new EffectLevelStatus(wm.Values[EnumValues.EffectLevelStatus]);
      }
      #endregion
      public IGenomeValue GenomeValue;

      public bool GetApplyStatus (FxLevel level)
      {
         // The key is built from the enum name, e.g. FxLevel.In → "used/In" and FxLevel.Total →
         // "used/Total"; a nonzero integer there means applied.
         return GenomeValue.ReadInt32("used/" + level.ToString()) == 0 ? false : true;
      }

      /// <summary>
      /// These three properties are shortcuts for GetApplyStatus with a fixed phase.
      /// </summary>
      public bool InEffectApplyed
      {
         get { return GetApplyStatus(FxLevel.In); }
      }
      public bool TotalEffectApplyed
      {
         get { return GetApplyStatus(FxLevel.Total); }
      }
      public bool OutEffectApplyed
      {
         get { return GetApplyStatus(FxLevel.Out); }
      }
   }
   
   /// <summary>
   /// Domain status container...
   /// </summary>
   public class DomainStatus
   {
      #region Construction
      public DomainStatus (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static DomainStatus Current (WindowManager wm)
      {
         return new DomainStatus(wm.Values[EnumValues.DomainStatus]);
      }
      #endregion
      public IGenomeValue GenomeValue;

      public string ActiveName
      {
         get
         {
            // Name of the active domain, read from the key "active"; IsActive tests it by
            // substring.
            return GenomeValue.ReadString("active");
         }
      }
      
      /// <summary>
      /// Linear search with an exact, case-sensitive name match before calling Enum.Parse, so
      /// unknown, null or numeric text (e.g. "3") never throws and returns defaultValue instead.
      /// The result is boxed, and callers cast it to the enum type.
      /// </summary>
      static object EnumTryParse (Type enumType, string value, object defaultValue)
      {
         foreach (string name in Enum.GetNames(enumType))
            if (name == value)
               return Enum.Parse(enumType, value);

         return defaultValue;
      }

      public string GetAttribute (string name)
      {
         // Attributes are stored one level below "attributes/", e.g. "attributes/Foo" for the name
         // "Foo".
         return GenomeValue.ReadString("attributes/" + name);
      }

      /// <summary>
      /// The DomainAttribute overloads use the member name as the attribute key.
      /// </summary>
      public string GetAttribute (DomainAttribute attr)
      {
         return GetAttribute(attr.ToString());
      }

      public bool ExistsAttribute (string name)
      {
         // Tests only whether the key exists; an attribute holding an empty string still counts as
         // existing.
         return GenomeValue.Exists("attributes/" + name);
      }

      public bool ExistsAttribute (DomainAttribute attr)
      {
         return ExistsAttribute(attr.ToString());
      }

      /// <summary>
      /// Null or empty active name gives false. Otherwise this is a culture-sensitive substring
      /// test: active "TitelDomain" with part "Titel" gives true, an empty part always gives true,
      /// and a null part throws.
      /// </summary>
      public bool IsActive (string domainNamePart)
      {
         string activeName = ActiveName;
         if (String.IsNullOrEmpty(activeName) == true)
            return false;

         return activeName.IndexOf(domainNamePart) >= 0;
      }

      /// <summary>
      /// Two-stage default: a missing or unparsable attribute yields alternativeValue, and if the
      /// result is then __None (stored literally, or because alternativeValue was __None) it
      /// becomes fallbackValue. Example: attribute "__None" → fallbackValue; attribute absent and
      /// alternativeValue PresetTitelInEffect → PresetTitelInEffect.
      /// </summary>
      public EnumValues GetPresetValue (string attrName, EnumValues alternativeValue, EnumValues fallbackValue)
      {
         EnumValues attrValue = (EnumValues)EnumTryParse(typeof(EnumValues), GetAttribute(attrName), alternativeValue);
         if (attrValue == EnumValues.__None)
            attrValue = fallbackValue;
         return attrValue;
      }

      public EnumValues GetPresetValue (DomainAttribute attr, EnumValues alternativeValue, EnumValues fallbackValue)
      {
         return GetPresetValue(attr.ToString(), alternativeValue, fallbackValue);
      }

      public PieceContentType GetPieceContentValue (DomainAttribute attr, PieceContentType fallbackValue)
      {
         // Only one level of default here: a missing or unknown attribute yields fallbackValue,
         // with no special member that is mapped any further.
         PieceContentType attrValue = (PieceContentType)EnumTryParse(typeof(PieceContentType), GetAttribute(attr), fallbackValue);      
         return attrValue;
      }
   }

   /// <summary>
   /// Project appender request and state collector class.
   /// </summary>
   public class AppendProject
   {
      #region Construction
      public AppendProject (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static AppendProject Empty (WindowManager wm)
      {
         return new AppendProject(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.AppendProject, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      /// <summary>
      /// 3D project file name used (create new: empty string, use last: empty string or full *.3dz file name).
      /// Set before answering project appender request.
      /// </summary>
      public string FileName
      {
         // The key is "Filename" with a capital F, as in LoadableImage and the production items,
         // not the lower-case style of most other keys.
         get { return GenomeValue.ReadString("Filename"); }
         set { GenomeValue.SetString("Filename", value); }
      }

      public string Locator
      {
         get { return GenomeValue.ReadString("locator"); }
         set { GenomeValue.SetString("locator", value); }
      }
   }

   /// <summary>
   /// Project format changer request and state collector class.
   /// </summary>
   public class ChangeProjectFormat
   {
      #region Construction
      public ChangeProjectFormat (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static ChangeProjectFormat Empty (WindowManager wm)
      {
         return new ChangeProjectFormat(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.ChangeProjectFormat, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      /// <summary>
      /// Demanded video output format.
      /// </summary>
      public VideoFormat VideoFormat
      {
         get { return ValueHelper.GetVideoFormat(GenomeValue); }
         set { ValueHelper.SetVideoFormat(GenomeValue, value); }
      }
   }

   /// <summary>
   /// Check and Get specified LoadableImage file.
   /// </summary>
   public class LoadableImage : RequestValue
   {
      #region Construction
      /// <summary>
      /// The base constructor receives the manager and the LoadableImage slot; the GenomeValue this
      /// class reads comes from that base.
      /// </summary>
      public LoadableImage (WindowManager wm): base(wm, EnumValues.LoadableImage)
      {
      }

      public static LoadableImage New (WindowManager wm)
      {
         return new LoadableImage(wm);
      }
      
      /// <summary>
      /// Builds a request, sets the file name, sends it and reads the "valid" answer while still
      /// inside the using block, because the request is disposed when the block ends. Every call
      /// makes and disposes its own request.
      /// </summary>
      public static bool IsFileLoadable (WindowManager wm, string fileName)
      {
         bool loadable = false;

         using (LoadableImage li = new LoadableImage(wm))
         {
            li.FileName = fileName;
            li.SendRequest();
            loadable =  li.Loadable;
         }

         return loadable;
      }
      #endregion

      public string FileName
      {
         get { return GenomeValue.ReadString("Filename"); }
         set { GenomeValue.SetString("Filename", value); }
      }

      public bool Loadable
      {
         // Filled by the answer to SendRequest; read before sending, it reflects whatever the
         // value held then.
         get { return GenomeValue.ReadInt32("valid") == 0? false : true; }
      }
   }

   /// <summary>
   /// Make Diashow setting request and state collector class.
   /// </summary>
   public class MakeDiashow
   {
      #region Construction
      public MakeDiashow (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static MakeDiashow Empty (WindowManager wm)
      {
         return new MakeDiashow(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.MakeDiashow, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      /// <summary>
      /// Foto list specified duration time. [sec]
      /// </summary>
      public double FotoDuration
      {
         // Durations are stored as floats in seconds; FotoDuration and FadeDuration use dotted
         // keys ("item.time", "cross.time").
         get { return GenomeValue.ReadFloat("item.time"); }
         set { GenomeValue.SetFloat("item.time", value); }
      }

      /// <summary>
      /// Foto cross fade duration. [sec]
      /// </summary>
      public double FadeDuration
      {
         get { return GenomeValue.ReadFloat("cross.time"); }
         set { GenomeValue.SetFloat("cross.time", value); }
      }

      /// <summary>
      /// Foto's text fx duration. [sec]
      /// </summary>
      public double FotoTextFxDuration
      {
         get { return GenomeValue.ReadFloat("FotoTextFxDuration"); }
         set { GenomeValue.SetFloat("FotoTextFxDuration", value); }
      }

      /// <summary>
      /// Foto's text size in vertical direction. [1/100 mm]
      /// </summary>
      public double FotoSize
      {
         get { return GenomeValue.ReadFloat("FotoSize"); }
         set { GenomeValue.SetFloat("FotoSize", value); }
      }

      /// <summary>
      /// Foto's text size in vertical direction. [1/100 mm]
      /// </summary>
      public double FotoTextSize
      {
         get { return GenomeValue.ReadFloat("FotoTextSize"); }
         set { GenomeValue.SetFloat("FotoTextSize", value); }
      }

      /// <summary>
      /// Headline text size in vertical direction. [1/100 mm]
      /// </summary>
      public double HeadlineTextSize
      {
         get { return GenomeValue.ReadFloat("HeadlineTextSize"); }
         set { GenomeValue.SetFloat("HeadlineTextSize", value); }
      }

      /// <summary>
      /// Is headline inserted?
      /// </summary>
      public bool HeadlineEnabled
      {
         // The bool properties here store 1 or 0, unlike the mask invert flag, which stores 1 or
         // -1; any nonzero value reads back as true.
         get { return GenomeValue.ReadInt32("HeadlineEnabled") == 0 ? false : true; }
         set { GenomeValue.SetInt32("HeadlineEnabled", (bool)value ? 1 : 0); }
      }

      /// <summary>
      /// Is Foto's text inserted?
      /// </summary>
      public bool FotoTextEnabled
      {
         get { return GenomeValue.ReadInt32("FotoTextEnabled") == 0 ? false : true; }
         set { GenomeValue.SetInt32("FotoTextEnabled", (bool)value ? 1 : 0); }
      }

      /// <summary>
      /// If set photo text fx, in and out should be faded either.
      /// </summary>
      public bool FotoTextFoiles
      {
         get { return GenomeValue.ReadInt32("FotoTextFoiles") == 0 ? false : true; }
         set { GenomeValue.SetInt32("FotoTextFoiles", (bool)value ? 1 : 0); }
      }

      public StringCollection FotoFiles
      {
         // Photo file names under "list" and their texts under "texts"; both are converted to and
         // from StringCollection by ValueHelper.
         get { return ValueHelper.GetStringCollection(GenomeValue, "list"); }
         set { ValueHelper.SetStringCollection(GenomeValue, "list", value, true); }
      }

      public StringCollection FotoTexts
      {
         get { return ValueHelper.GetStringCollection(GenomeValue, "texts"); }
         set { ValueHelper.SetStringCollection(GenomeValue, "texts", value, true); }
      }

      /// <summary>
      /// Each member is tied to the native string stored under "txt": None ↔ "none",
      /// SeperatedPhotoAndText ↔ "sep", MergedPhotoAndText ↔ "implizit".
      /// </summary>
      public enum InsertTextMode
      {
         [AttachedValue("native", "none")] None,
         [AttachedValue("native", "sep")] SeperatedPhotoAndText,
         [AttachedValue("native", "implizit")] MergedPhotoAndText,
      }

      public InsertTextMode InsertText
      {
         get{
            // Maps the stored native string back to a member through its AttachedValue tag,
            // passing None as the default; the setter writes the tag string of the chosen member.
            return (InsertTextMode)AttachedValueAttribute.FindEnumField(
               typeof(InsertTextMode), 
               "native", GenomeValue.ReadString("txt"),
               InsertTextMode.None);
         }
         set { GenomeValue.SetString("txt", AttachedValueAttribute.StringValueOf("native", value)); }
      }

      /// <summary>
      /// Downscale ↔ "small" and Upscale ↔ "large" under the key "scale"; LocalizeText gives each
      /// member its display text.
      /// </summary>
      public enum ImageAdjustMode
      {
         [AttachedValue("native", "small"), LocalizeText(EnumTxt.Diashow_ImageAdjust_Downscale)] Downscale,
         [AttachedValue("native", "large"), LocalizeText(EnumTxt.Diashow_ImageAdjust_Upscale)] Upscale,
      }

      public ImageAdjustMode ImageAdjust
      {
         get{
            // Same native-string lookup as InsertText, with Downscale as the default.
            return (ImageAdjustMode)AttachedValueAttribute.FindEnumField(
               typeof(ImageAdjustMode), 
               "native", GenomeValue.ReadString("scale"), 
               ImageAdjustMode.Downscale);
         }
         set { GenomeValue.SetString("scale", AttachedValueAttribute.StringValueOf("native", value)); }
      }

      /// <summary>
      /// FX file that used for insert effect TEXT.
      /// </summary>
      public string Effect
      {
         get { return GenomeValue.ReadString("fx"); }
         set { GenomeValue.SetString("fx", value); }
      }

      /// <summary>
      /// Foto style preset file name that used for the picture style.
      /// </summary>
      public string FotoStyle
      {
         get { return GenomeValue.ReadString("FotoStyle"); }
         set { GenomeValue.SetString("FotoStyle", value); }
      }

      /// <summary>
      /// Headline text that used for headline text.
      /// </summary>
      public string HeadlineText
      {
         get { return GenomeValue.ReadString("headline"); }
         set { GenomeValue.SetString("headline", value); }
      }

      /// <summary>
      /// Theme preset file that used for foto's text style.
      /// </summary>
      public string FotoTextStyle
      {
         get { return GenomeValue.ReadString("FotoTextStyle"); }
         set { GenomeValue.SetString("FotoTextStyle", value); }
      }

      /// <summary>
      /// Effect preset file that used for foto's text effect.
      /// </summary>
      public string FotoTextFX
      {
         get { return GenomeValue.ReadString("FotoTextFX"); }
         set { GenomeValue.SetString("FotoTextFX", value); }
      }

      /// <summary>
      /// Theme preset file that used for headline text style.
      /// </summary>
      public string HeadlineTextStyle
      {
         get { return GenomeValue.ReadString("HeadlineTextStyle"); }
         set { GenomeValue.SetString("HeadlineTextStyle", value); }
      }
   }

   /// <summary>
   /// Builds a production request: a "list" of result-project items, each with its own "stocks"
   /// entries, and each stock optionally with "targets". Add projects after Empty and before
   /// SendAndDispose.
   /// </summary>
   public class MakeProduction
   {
      #region Construction
      public MakeProduction (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static MakeProduction Empty (WindowManager wm)
      {
         return new MakeProduction(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.MakeProduction, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;


      /// <summary>
      /// Creates the "targets" entry on the stock value, then for each target uses the
      /// MakeDir("targets/.") plus GetValue("targets/&gt;#") pair, as the other list builders here
      /// do, to get an entry and write its "gloc". If GetValue returns null, that target is skipped
      /// without an error.
      /// </summary>
      void AddTargets(IGenomeValue stockValue, TargetCollection targets)
      {
         stockValue.MakeAnonymous("targets");
         foreach (Target t in targets)
         {
            IGenomeValue itemValue = null;
            try
            {
               stockValue.MakeDir("targets/.");
               itemValue = stockValue.GetValue("targets/>#");
               if (itemValue != null)
               {
                  itemValue.SetString("gloc", t.GLoc);
               }
            }
            finally
            {
               // Each entry handle is disposed in finally, so a throwing SetString does not leave
               // it open.
               if (itemValue != null)
                  itemValue.Dispose();
            }
         }
      }

      /// <summary>
      /// Writes only non-empty strings, so an absent "blockalign" or "exclude" key means the value
      /// was not set.
      /// </summary>
      void SetBehaviorAttributes(IGenomeValue itemValue, Behavior behavior)
      {
         if (!string.IsNullOrEmpty(behavior.BlockAlign))
            itemValue.SetString("blockalign", behavior.BlockAlign);

         if (!string.IsNullOrEmpty(behavior.Exclude))
            itemValue.SetString("exclude", behavior.Exclude);
      }


      /// <summary>
      /// Appends one entry under "stocks" per stock, with the same MakeDir/GetValue pair and
      /// per-entry Dispose as AddTargets. A null stocks collection throws in the foreach.
      /// </summary>
      void AddStocks(IGenomeValue itemValue, StockCollection stocks)
      {
         itemValue.MakeAnonymous("stocks");
         foreach (Stock stock in stocks)
         {
            IGenomeValue stockValue = null;
            try
            {
               itemValue.MakeDir("stocks/.");
               stockValue = itemValue.GetValue("stocks/>#");
               if (stockValue != null)
               {
                  // Optional strings are written only when non-empty, so readers must treat a
                  // missing key as unset.
                  if (!string.IsNullOrEmpty(stock.Text))
                     stockValue.SetString("Text", stock.Text);
                  if (!string.IsNullOrEmpty(stock.ImagePath))
                     stockValue.SetString("Image", stock.ImagePath);
                  if (!string.IsNullOrEmpty(stock.PresetID))
                     stockValue.SetString("Preset", stock.PresetID);
                  if (!string.IsNullOrEmpty(stock.Texture))
                     stockValue.SetString("Texture", stock.Texture);
                  if (!string.IsNullOrEmpty(stock.Alignment))
                     stockValue.SetString("Alignment", stock.Alignment);
                  // Time is written only when positive, and TextScale only when positive and not
                  // 1: 1.5 is stored, while 1 or 0 is omitted.
                  if (stock.Time > 0)
                     stockValue.SetFloat("time", (double)stock.Time);
                  if (stock.TextScale > 0 && stock.TextScale != 1)
                     stockValue.SetFloat("TextScale", (double)stock.TextScale);
                  // "enable" is written only as 0 for a disabled stock, so a missing key stands
                  // for enabled.
                  if (!stock.Enabled)
                     stockValue.SetInt32("enable", 0);

                  // Type is always written, as its enum member name.
                  stockValue.SetString("Type", stock.Type.ToString());
                  // Targets and behaviour attributes are attached to the stock's own entry, and
                  // only when a Behavior is present.
                  if (stock.Behavior != null)
                  {
                     AddTargets(stockValue, stock.Behavior.Targets);
                     SetBehaviorAttributes(stockValue, stock.Behavior);
                  }
               }
            }
            finally
            {
               if (stockValue != null)
                  stockValue.Dispose();
            }
         }
      }
      
      public void AddResultProjectRange(ResultProjectCollection projects)
      {
         // Passes each item on to AddResultProject, which silently skips null items and items
         // without a Preset.
         foreach (ResultProject item in projects)
         {
            AddResultProject(item);
         }
      }
      
      public void AddResultProject(ResultProject rp)
      {
         // A null project or a null Preset is ignored without error, so nothing is appended for
         // it.
         if (rp == null || rp.Preset == null)
            return;

         IGenomeValue itemValue = null;
         try
         {
            // The "list" entry is created only on the first call, so repeated calls append to the
            // same list instead of starting a new one.
            if (!GenomeValue.Exists("list"))
               GenomeValue.MakeAnonymous("list");
            
            GenomeValue.MakeDir("list/.");
            itemValue = GenomeValue.GetValue("list/>#");
            if (itemValue != null)
            {
               // Each item gets the preset's file name. "RemoveBackground" is written only when
               // true and "Duration" only when positive, then the stocks are added beneath the
               // item.
               itemValue.SetString("Filename", rp.Preset.FileName);
               if (rp.RemoveBackground)
                  itemValue.SetInt32("RemoveBackground", 1);
               if (rp.Duration > 0)
                  itemValue.SetFloat("Duration", (double)rp.Duration);
               AddStocks(itemValue, rp.Stocks);
            }
         }
         finally
         {
            // Disposes the item handle even if writing the stocks throws.
            if (itemValue != null)
               itemValue.Dispose();
         }
      }
   }
   
   /// <summary>
   /// Read-only view of the manager's current video format values.
   /// </summary>
   public class VideoFormatInfo
   {
      #region Construction
      public VideoFormatInfo (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static VideoFormatInfo Current (WindowManager wm)
      {
         return new VideoFormatInfo(wm.Values[EnumValues.VideoFormatInfo]);
      }
      #endregion
      public IGenomeValue GenomeValue;

      public bool Fixed
      {
         // Any nonzero "fixed" value reads as true.
         get { return GenomeValue.ReadInt32("fixed") == 0 ? false : true; }
      }

      public int Width
      {
         get { return GenomeValue.ReadInt32("width"); }
      }

      public int Height
      {
         get { return GenomeValue.ReadInt32("height"); }
      }

      public Size Resolution
      {
         get { return new Size(Width, Height); }
      }

      public float FramesPerSecond
      {
         get { return (float)GenomeValue.ReadFloat("fps"); }
      }

      public float PixelRatioAspect
      {
         get { return (float)GenomeValue.ReadFloat("pra"); }
      }

      public VideoFormat VideoFormat
      {
         // Builds a VideoFormat with an empty string as its first argument. Frame rate and pixel
         // aspect are first narrowed to float and then converted to decimal, which keeps at most
         // about seven significant digits.
         get { return new VideoFormat("", Resolution, (decimal)FramesPerSecond, (decimal)PixelRatioAspect); }
      }
   }
   
   /// <summary>
   /// New project request and state collector class.
   /// </summary>
   public class NewProject
   {
      #region Construction
      public NewProject (IGenomeValue gv)
      {
         GenomeValue = gv;
      }

      public static NewProject Empty (WindowManager wm)
      {
         return new NewProject(wm.MakeValue());
      }

      public void SendAndDispose (WindowManager wm)
      {
         wm.SendAndDisposeValue(EnumValues.NewProject, GenomeValue);
         GenomeValue = null;
      }
      #endregion
      public IGenomeValue GenomeValue;

      public int Width
      {
         get { return GenomeValue.ReadInt32("width"); }
         set { GenomeValue.SetInt32("width", value); }
      }

      public int Height
      {
         get { return GenomeValue.ReadInt32("height"); }
         set { GenomeValue.SetInt32("height", value); }
      }

      public Size Resolution
      {
         get { return new Size(Width, Height); }
         // Writes width and then height through their own properties, so both keys are always set
         // together.
         set
         {
            Width = value.Width;
            Height = value.Height;
         }
      }

      public float FramesPerSecond
      {
         get { return (float)GenomeValue.ReadFloat("fps"); }
         set { GenomeValue.SetFloat("fps", value); }
      }

      public float PixelRatioAspect
      {
         get { return (float)GenomeValue.ReadFloat("pra"); }
         set { GenomeValue.SetFloat("pra", value); }
      }

      public VideoFormat VideoFormat
      {
         // Write-only: copies only the resolution, the frame rate and the pixel aspect (each
         // narrowed from decimal to float) into the request; nothing else from the VideoFormat is
         // stored.
         set
         {
            Resolution = value.Resolution;
            FramesPerSecond = (float)value.FramesPerSecond;
            PixelRatioAspect = (float)value.PixelRatioAspect;
         }
      }
   }
}
