using System;
using System.Collections.Generic;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;

namespace talvoZo
{
    public partial class FormSendHistory : FormBase
    {
        
    }
}
