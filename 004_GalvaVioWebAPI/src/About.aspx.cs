/*
 * Code-behind for a Web Forms page whose load handler does nothing.
 */
using System;

namespace GalvaVio.WebAPI
{
    public partial class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
