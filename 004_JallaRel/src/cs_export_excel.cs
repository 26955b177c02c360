/*
 * Declares an empty class with only a default constructor.
 */
using System.Windows.Forms;

namespace JallaRel
{
    public class cs_export_excel
    {
        public cs_export_excel()
        {
        }

        
    }
}
