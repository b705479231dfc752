/*
 * Two trigger kinds; HARD and SOFT take implicit values 0 and 1.
 */
namespace VeldeRo.Models
{
    public enum TriggerType
    {
        HARD,
        SOFT
    }
}
