/*
 * Holds the status string parsed from an activation reply; only "Activated" is treated as success.
 */
namespace IxvoTro.Licensing
{
    public class ActivationResponse
    {
        public string Status { get; set; }
    }
}
