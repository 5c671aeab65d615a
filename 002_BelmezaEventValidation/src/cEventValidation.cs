using System.Data.OleDb;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Event.Validation.Controls;
using Belmeza.Event.Validation.Database;
using Belmeza.Event.Validation.Ressources;
using Belmeza.Utility;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Event.Validation
{
    /// <summary>
    /// External interface to call event validation functionalities of
    /// Belmeza.Event.Validation project.
    /// To create an instance of this interface just call:
    /// IEventValidation iProj = cEventValidation.createIEventValidation();
    /// </summary>
    public sealed class cEventValidation : IEventValidation, IEventValidationBase
    {
        /// <summary>
        /// Factory method to create an object of the IEventValidation interface
        /// </summary>
        public static IEventValidation createIEventValidation()
        {
            // Each call returns a new instance; the class holds no fields, so instances are
            // interchangeable.
            return new cEventValidation();
        }

        /// <summary>
        /// Creates an instance of cPanelEventValidationScaleDynamic
        /// </summary>
        cDwPanelExternal IEventValidation.createPanelEventValidation()
        {
            return new cPanelEventValidationScaleDynamic();
        }

        /// <summary>
        /// Shows the event validation dialog for a company
        /// </summary>
        void IEventValidation.showEventByCompany(IWin32Window owner, int companyId)
        {
            // Blocks until the modal dialog closes; failures while filling or showing it are
            // reported through cDwMsg inside start, not thrown to the caller.
            fEventValidation.start(owner, companyId);
        }
    }
}
