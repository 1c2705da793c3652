/*
 * Sets up a debug data provider by requiring the source object to be an IDataSourceHelper,
 * connecting it at the given refresh rate, then wrapping it in a ProviderController whose item
 * changes go to FireDataChangedEvent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DebugDataProvider {
    /// <summary>
    /// Debug provider class to handle the debug type of trends attached to
    /// the graphic
    /// </summary>
    public class DebugProvider : AbstractProvider {
        #region Overriden
        /// <inheritdoc/>
        public override bool Initialize(object debugDataSource, uint refreshRate) {
            Logger.Debug("Entering Initialize of Debug provider");
            if (Logger.IsTraceEnabled) {
                // The trace string is only formatted when trace output is enabled.
                Logger.Trace(string.Format(" with data source as {0} and refreshRate = {1}", debugDataSource, refreshRate));
            }
            bool result = true;
            // The as cast gives null both for a null argument and for an object of another type,
            // so the check below rejects both.
            sourceHelper = debugDataSource as IDataSourceHelper;
            if (sourceHelper == null) {
                ArgumentException exception = new ArgumentException("Argument is not of type IDataSourceHelper", "debugDataSource");
                Logger.Error("DebugProvider.Initialize", exception);
                throw exception;
            }
            // A failed connection does not stop setup; the controller is still created and
            // subscribed, and false is returned.
            result = sourceHelper.ConnectToSource(null, refreshRate);
            providerController = new ProviderController(sourceHelper, this.pollingTypes, refreshRate);
            providerController.ItemValuesChanged += new EventHandler<DataItemChangedEventArgs>(FireDataChangedEvent);
            Logger.Debug("Exiting Initialize of Debug provider");
            if (Logger.IsTraceEnabled) {
                Logger.Trace(string.Format(" with result {0}", result));
            }
            return result;
        }
        #endregion
    }
}
