/*
 * Counterpart of IDQDMSingle for school records, with the same LoadData call and events typed with
 * ModelSchoolInfo but no data-loaded event.
 */
using Founder.Year_2018_Rep.Model;
using System;

namespace Founder.Year_2018_Rep.Configuration.Interface
{
    public interface IXXDMSingle
    {
        void LoadData(string defaultDQDM, bool isGlobal);
        event Action<object, ModelSchoolInfo> OnOKHandler;
        event Action<object> OnCancelHandler;
        event Action<object, ModelSchoolInfo> OnSelectedChangedHandler;
        event Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler;
    }
}
