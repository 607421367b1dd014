namespace ObmeNia.Service.Models
{
    /// <summary>
    /// One licensed edition in short: its version, points and expiry.
    /// </summary>
    public class Tuple3<T1, T2, T3>
    {
        public Tuple3(T1 version, T2 points, T3 validateDateTime)
        {
            Version = version;
            Points = points;
            ValidateDateTime = validateDateTime;
        }

        public T1 Version { get; private set; }

        public T2 Points { get; private set; }

        public T3 ValidateDateTime { get; private set; }
    }
}
