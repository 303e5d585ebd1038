/*
 * Empty per-connection record that CommonAPI stores for each registered connection.
 */
namespace SELSATRO.Framework {

public class ConnectionSpecificApiInfo {

        public ConnectionSpecificApiInfo() {
        }

    }
}
