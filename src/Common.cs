using System;
using System.Collections.Generic;
using System.Threading;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common {
    /// <summary>
    /// Source of the values of the items that a provider polls
    /// </summary>
    public interface IDataSourceHelper {
        bool ConnectToSource(object connection, uint refreshRate);
        object ReadValue(string item);
    }

    /// <summary>
    /// New value of a polled item
    /// </summary>
    public class DataItemChangedEventArgs : EventArgs {
        public string Item { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Polls the items every refreshRate ms and reports each value that changed
    /// </summary>
    public class ProviderController {
        private readonly Dictionary<string, object> lastValues = new Dictionary<string, object>();
        private readonly Timer timer;

        public event EventHandler<DataItemChangedEventArgs> ItemValuesChanged;

        public ProviderController(IDataSourceHelper sourceHelper, List<string> pollingTypes, uint refreshRate) {
            timer = new Timer(state => {
                foreach (string item in pollingTypes) {
                    object value = sourceHelper.ReadValue(item);
                    lastValues.TryGetValue(item, out object last);
                    if (!Equals(last, value)) {
                        lastValues[item] = value;
                        ItemValuesChanged?.Invoke(this, new DataItemChangedEventArgs { Item = item, Value = value });
                    }
                }
            }, null, refreshRate, refreshRate);
        }
    }

    /// <summary>
    /// Base of the providers that feed the trends attached to a graphic
    /// </summary>
    public abstract class AbstractProvider {
        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        protected IDataSourceHelper sourceHelper;
        protected ProviderController providerController;
        protected List<string> pollingTypes = new List<string>();

        public event EventHandler<DataItemChangedEventArgs> DataChanged;

        public abstract bool Initialize(object dataSource, uint refreshRate);

        public void Attach(string item) {
            pollingTypes.Add(item);
        }

        protected void FireDataChangedEvent(object sender, DataItemChangedEventArgs e) {
            DataChanged?.Invoke(this, e);
        }
    }
}
