/*
 * Lists the privacy levels a Video can carry in its Privacy property.
 */
using System.Xml.Serialization;

namespace melveLia.SMUtil {
public enum PrivacyStatus { Private,Public,Unlisted }

}
