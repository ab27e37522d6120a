/*
 * Matchmaking results where NONE is 0, so the default differs from SUCCESS at 1. The error codes
 * follow.
 */
namespace zenmetor.Gluon
{
public enum MatchmakingErrorType
{
    NONE,
    SUCCESS,
    FAILURE,
    UNKNOWN_ERROR,
    INVALID_TTL,
    INVALID_MATCHMAKING_ID,
    PID_NOT_FOUND,
    ACTIVE_PID_NOT_FOUND,
    INACTIVE_PID_NOT_FOUND,
    MATCHMAKING_SERVER_DOWN
}
}
