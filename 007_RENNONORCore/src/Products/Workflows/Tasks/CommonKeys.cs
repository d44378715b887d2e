namespace RENNONOR.Core.Products.Workflows.Tasks
{
    /// <summary>
    /// Input and output keys shared by the workflow tasks. Each is the same text as its
    /// WORKFLOW_KEY counterpart, so tasks using either name read and write the same entries.
    /// </summary>
    public static class CommonKeys
    {
        public const string KEY_APPLIED_SETTING = WORKFLOW_KEY.APPLIED_SETTING;
        public const string KEY_SETTINGS = WORKFLOW_KEY.SETTINGS;
        public const string KEY_READBACK_SETTING = WORKFLOW_KEY.READBACK_SETTING;
        public const string KEY_RUNNING_FWVERSION = WORKFLOW_KEY.RUNNING_FW_VERSION;
        public const string KEY_LOADING = WORKFLOW_KEY.LOADING;
        public const string KEY_ERROR = WORKFLOW_KEY.ERROR;
        public const string KEY_VERIFICATION_SETTINGS = WORKFLOW_KEY.VERIFICATION_SETTINGS;
    }
}
