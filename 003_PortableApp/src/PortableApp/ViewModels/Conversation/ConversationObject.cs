using DriverDS;

namespace PortableApp.ViewModels.Conversation
{
    /// <summary>
    /// One row of the Messages list: a ticket and its replies, shown by their newest ticket, or
    /// the "more messages" row when IsMoreMessagesButtonCell is set.
    /// </summary>
    public class ConversationObject
    {
        public ConversationObject(string contentInfo, string title)
        {
            ContentInfo = contentInfo;
            Title = title;
        }

        /// <summary>
        /// The TicketId of the ticket that started the conversation; replies name it as their
        /// ParentTicketId.
        /// </summary>
        public string ContentInfo { get; private set; }

        public string Title { get; private set; }

        public Ticket LastMessageReceived { get; set; }

        public bool IsMoreMessagesButtonCell { get; set; }

        public bool IsNormalDataCell
        {
            get { return !IsMoreMessagesButtonCell; }
        }

        /// <summary>
        /// A ticket updated at the same time as the current one or later takes its place.
        /// </summary>
        public void Add(Ticket ticket)
        {
            if (LastMessageReceived == null || ticket.LastUpdated.GetValueOrDefault() >= LastMessageReceived.LastUpdated.GetValueOrDefault())
            {
                LastMessageReceived = ticket;
            }
        }
    }
}
