/*
 * Lists published files and fetches one file's bytes by its name and publish time.
 */
using System;
using System.Collections.Generic;
namespace Tiger.MiddleWare.Models
{
    public interface IFileUpgradeDataProvider
    {
        IEnumerable<PublishedFile> GetAllPublishedFiles();
        byte[] GetFile(string fName, DateTime publishTime);
    }

}
