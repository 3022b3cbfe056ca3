// DSEncoderParameterSetting.cs imports melveLia.Settings and ObserverInterest.cs imports
// melveLia.Tools; they use none of their types, and no file of the project holds them. A
// namespace exists only with a type in it, so each gets an empty one.
namespace melveLia.Settings { internal static class Imported { } }
namespace melveLia.Tools { internal static class Imported { } }
