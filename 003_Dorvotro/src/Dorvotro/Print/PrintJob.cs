using MelnoRel.net;

namespace Dorvotro.Print
{
    public class PrintJob
    {
        /// <summary>
        /// Scatter-proof bits of a queue's print_extra_options.
        /// </summary>
        public static class SPFlag
        {
            /// <summary>Evaluation mode: a scatter proof waits for the client.</summary>
            public const Db_print_extra_options WaitForClient = Db_print_extra_options.k_sp_wait_for_client;
        }
    }
}
