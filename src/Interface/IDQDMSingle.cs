/*
 * Contract for a single-region selector: LoadData starts it with a default code and a global flag,
 * and the results come back through events that each pass the sender first.
 */
using Founder.Year_2018_Rep.Model;
using System;
using System.Collections.ObjectModel;

namespace Founder.Year_2018_Rep.Configuration.Interface
{
    public interface IDQDMSingle
    {
        void LoadData(string defaultDQDM, bool isGlobal);
        event Action<object, ModelRegionInfo> OnOKHandler;
        event Action<object> OnCancelHandler;
        event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler; 
        event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
    }
}
