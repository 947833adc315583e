namespace GProtocol
{
    public class EventCenter
    {
        /// <summary>
        /// Targets a robot posts to: the game scene (game service), the sessions (gate service),
        /// and the server's clients (all clients).
        /// </summary>
        public enum Td
        {
            Scene = ServiceID.Game,
            Session = ServiceID.Gate,
            Server = UserID.CLIENTS_ALL,
        }
    }
}
