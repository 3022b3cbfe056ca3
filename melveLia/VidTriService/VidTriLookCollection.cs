/*
 * Gives the generic container of VidTriLook items a named, non-generic type, with Item as its
 * default member.
 */
namespace melveLia.VidTriService {
        [System.Reflection.DefaultMemberAttribute("Item")]
        public class VidTriLookCollection : melveLia.pSystemClr.ContainerClr.ContainerCollection<melveLia.VidTriService.VidTriLook> {
                // Constructors
                public VidTriLookCollection() {
                }
        }
}
