/*
 * Disposes the form's designer components when disposing, then lets the base form dispose itself.
 */
namespace EasyConnect.Configuration
{
    partial class fclsConfigurator
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
