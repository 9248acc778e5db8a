/*
 * Lets an editor report the calculated field definitions it contributes, as a list.
 */
using DevExpress.ExpressApp.Mobile.MobileModel;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public interface ICalculatedFieldsProvider
    {
        List<CalculatedField> GetCalculatedFields();
    }
}
