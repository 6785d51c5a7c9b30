/*
 * Gives the partial CtlConfig control one static log4net logger that every instance shares.
 */
using System;
using System.Windows.Forms;
using SourceGrid;
using log4net;
using static Configuration.Folders;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;
using System.Security.Cryptography;
using log4net.Repository.Hierarchy;
using Ionic.Zip;

namespace Tiger
{
    public partial class CtlConfig : UserControl
    {
        /// <summary>
        /// Keyed by CtlConfig's type, which names its log category.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(CtlConfig));
    }
}
