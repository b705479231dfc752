namespace VeldeRo.Models
{
    /// <summary>
    /// A payment on a sale. Sale.Payments holds them; admissions at the gate take none.
    /// </summary>
    public class Payment
    {
    }
}
