/*
 * Backend service identifiers numbered 0 to 9, with UNKNOWN last at 10.
 */
namespace zenmetor.Gluon
{
public enum ServiceType
{
    BUS_SERVER,
    EDGE_SERVER,
    CHAT_SERVICE,
    MAIL_SERVICE,
    GROUP_SERVICE,
    PLAYER_SERVICE,
    PLAYER_SERVICE_RDBMS,
    LEADERBOARD_SERVICE,
    METRICS_SERVICE,
    STORE_SERVICE,
    UNKNOWN
}
}
