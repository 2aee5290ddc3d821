/*
 * A broadcast message: text content tagged with a numeric message type id.
 */
namespace DriverDS
{
    public class BroadcastMessage
    {
        public int BroadcastMessageTypeId { get; set; }
        public string Content { get; set; }
    }
}
