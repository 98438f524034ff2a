namespace IxvoTro.Entities
{
    // what the nag screen has to say before a job starts; No: nothing
    public enum NagType
    {
        No,
        FreeTrial,
        FreeTrialExpired,
        SubscriptionExpiring,
        SubscriptionExpired
    }
}
