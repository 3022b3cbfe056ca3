#region Using directives

using System.ComponentModel;

using melveLia.Adapters;
using melveLia.Adapters.Interfaces;
using melveLia.Adapters.Hosting;
using melveLia.Adapters.Controls;
using melveLia.InstallationUserData;

#endregion

namespace melveLia.Heroglyph.UI
{
    public partial class ProfessionalForm : 
        ComponentFactory.Krypton.Toolkit.KryptonForm,
        IWindowManagerRef
    {
        #region Fields (2) 


        #endregion Fields 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                this.ClenaupViaDispose();
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Methods 
    }
}
