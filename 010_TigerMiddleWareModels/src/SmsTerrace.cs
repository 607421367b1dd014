namespace Tiger.MiddleWare.Models
{
    public enum SmsTerrace
    {
        /// <summary>
        /// Explicit values from 1 mean the default zero matches no provider.
        /// </summary>
        klt = 1,
        qf = 2,
        qf2 = 3,
        jxt = 4,
    }
}
