/*
 * Declares logging and user-profile enums with implicit values in declared order. Inserting a
 * member anywhere but the end would shift the number of every later member.
 */
namespace SponsorPay
{
    // DO NOT MODIFY THIS FILE

    public enum SPLogLevel
    {
        Verbose, Debug, Info, Warn, Error, Fatal, Off
    };

    public enum SPUserEducation
    {
        /// <summary>
        /// other is declared first, so it is value 0 and the default education value.
        /// </summary>
        other, none, high_school, in_college, some_college, associates, bachelors, masters, doctorate
    };

    public enum SPUserEthnicity
    {
        asian, black, hispanic, indian, middle_eastern, native_american, pacific_islander, white, other
    };

    public enum SPUserConnection
    {
        wifi, three_g
    };

    public enum SPUserGender
    {
        male, female, other
    };

    public enum SPUserMaritalStatus
    {
        single, relationship, married, divorced, engaged
    };

    public enum SPUserSexualOrientation
    {
        straight, bisexual, gay, unknown
    };
}
