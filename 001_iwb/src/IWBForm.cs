/*
 * The full-screen layer forms: IWBForm for the drawing layer (formPath) and the tool layer that
 * holds the menu and dialogs (formTools), MySelectForm for the dark mask shown while an area is
 * selected. WhiteBoard sets all their looks and events itself; they add nothing to Form.
 */
using System.Windows.Forms;

namespace iwb
{
    public class IWBForm : Form
    {
    }

    public class MySelectForm : Form
    {
    }
}
