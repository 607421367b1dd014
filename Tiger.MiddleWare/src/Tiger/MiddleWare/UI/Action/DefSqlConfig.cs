namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// SQL texts and messages of the LQB helper. The SQL itself is not kept in this code base;
    /// each constant holds its own member name, so the statements fail at the database and the
    /// helper reports the failure.
    /// </summary>
    public static class DefSqlConfig
    {
        public const string _ClosePullSuccess = "_ClosePullSuccess";
        public const string _CodeAlongWithTransitionError = "_CodeAlongWithTransitionError";
        public static class _BTCDataBase
        {
            public const string _ClosePullSql = "_ClosePullSql";
        }
        public static class _ExtractionTypeDataBase
        {
            public const string _ClosePullAddSql = "_ClosePullAddSql";
            public const string _ClosePullNewSql = "_ClosePullNewSql";
            public const string _ClosePullSql = "_ClosePullSql";
        }
        public static class _FishDataBase
        {
            public const string _ClosePullSql = "_ClosePullSql";
        }
        public static class _GameDataBase
        {
            public const string _ClosePullSql = "_ClosePullSql";
        }
        public static class _GetBackBasicConfigDataBase
        {
            public const string _AddSql = "_AddSql";
            public const string _ClosePullAddSql = "_ClosePullAddSql";
            public const string _ClosePullNewSql = "_ClosePullNewSql";
            public const string _ClosePullSql = "_ClosePullSql";
            public const string _GetOpenPullSql = "_GetOpenPullSql";
        }
        public static class _GetMethodDataBase
        {
            public const string _ClosePullAddSql = "_ClosePullAddSql";
            public const string _ClosePullNewSql = "_ClosePullNewSql";
            public const string _ClosePullSql = "_ClosePullSql";
        }
        public static class _IGCDataBase
        {
            public const string _ClosePullSql = "_ClosePullSql";
        }
        public static class _NewSysAppSettingConfig
        {
            public const string IsOpenBranch = "IsOpenBranch";
            public const string _AllowRepeatReward = "_AllowRepeatReward";
            public const string _AllowRewardAmount = "_AllowRewardAmount";
            public const string _BranchAddress = "_BranchAddress";
            public const string _DeleteBranchAddress = "_DeleteBranchAddress";
            public const string _InitAmount = "_InitAmount";
            public const string _LessAmount = "_LessAmount";
            public const string _MaxPayAmount = "_MaxPayAmount";
            public const string _OpenLQBBasic = "_OpenLQBBasic";
            public const string _PayAll = "_PayAll";
            public const string _StartRewardAmount = "_StartRewardAmount";
        }
        public static class _SysAppSettingConfig
        {
            public const string _LQBBTCUpdateNew = "_LQBBTCUpdateNew";
            public const string _LQBIGCUpdateNew = "_LQBIGCUpdateNew";
            public const string _LQBLBRUpdateNew = "_LQBLBRUpdateNew";
            public const string _LQBLPCUpdateNew = "_LQBLPCUpdateNew";
            public const string _OpenLQBBTCUpdate = "_OpenLQBBTCUpdate";
            public const string _OpenLQBBTCUpdateNew = "_OpenLQBBTCUpdateNew";
            public const string _OpenLQBBTSUpdateNew = "_OpenLQBBTSUpdateNew";
            public const string _OpenLQBFshUpdate = "_OpenLQBFshUpdate";
            public const string _OpenLQBFshUpdateNew = "_OpenLQBFshUpdateNew";
            public const string _OpenLQBGPCUpdate = "_OpenLQBGPCUpdate";
            public const string _OpenLQBGPCUpdateNew = "_OpenLQBGPCUpdateNew";
            public const string _OpenLQBGameUpdate = "_OpenLQBGameUpdate";
            public const string _OpenLQBGameUpdateNew = "_OpenLQBGameUpdateNew";
            public const string _OpenLQBIGCUpdate = "_OpenLQBIGCUpdate";
            public const string _OpenLQBIGCUpdateNew = "_OpenLQBIGCUpdateNew";
            public const string _OpenLQBLBBUpdateNew = "_OpenLQBLBBUpdateNew";
            public const string _OpenLQBLPCUpdate = "_OpenLQBLPCUpdate";
            public const string _OpenLQBUpdateNew = "_OpenLQBUpdateNew";
            public const string _SysDataBase = "_SysDataBase";
            public const string _UpdateFish1283UpdateNew = "_UpdateFish1283UpdateNew";
        }
        public static class _SysDataBase
        {
            public const string _CommonSqlSentence = "_CommonSqlSentence";
            public const string _GameRefreshSql = "_GameRefreshSql";
            public const string _GameSqlSentence = "_GameSqlSentence";
            public const string _RefreshSql = "_RefreshSql";
            public const string _UseGameDataBase = "_UseGameDataBase";
            public const string _UseSysDataBase = "_UseSysDataBase";
        }
        public static class _TransferTypeDataBase
        {
            public const string _ClosePullAddSql = "_ClosePullAddSql";
            public const string _ClosePullNewSql = "_ClosePullNewSql";
            public const string _ClosePullSql = "_ClosePullSql";
        }
    }
}
