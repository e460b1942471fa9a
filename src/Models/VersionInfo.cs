using System;

namespace ORCA_Bridge.Models
{
    /// <summary>
    /// A struct, so a default value has error false and path null. Check path as well as error.
    /// </summary>
    public struct DownloadInstallerInfo
    {
        public bool error;
        public string path;    //インストーラーのパス
    }

    //ダウンロードした最新バージョン
    public class DownloadedVersionInfo
    {

        /// <summary>
        /// Set error to true when the version check failed, and then ignore the other fields.
        /// </summary>
        public bool error;
        public Version latestVersion;    //最新版のバージョン
        public string installerUrl;    //インストーラーURL
        public string homeUrl;
    }
}
