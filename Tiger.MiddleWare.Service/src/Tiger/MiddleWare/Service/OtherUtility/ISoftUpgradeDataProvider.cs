/*
 * Declares a source of upgrade items keyed by software id.
 */
using System;
using System.Collections.Generic;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public interface ISoftUpgradeDataProvider
    {
        bool IsValid(string softwareId);

        IEnumerable<UpgradeItem> GetUpgradeItems();

        UpgradeItem GetUpgradeItem(string softwareId);

        /// <summary>
        /// Returns the whole file for one version as a single byte array, with no offset.
        /// </summary>
        byte[] GetFile(string softwareId, string ver);

        /// <summary>
        /// Lets subscribers react to version changes without polling.
        /// </summary>
        event EventHandler<VersionChangedEventArgs> Changed;

    }
}
