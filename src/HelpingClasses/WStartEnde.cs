/*
 * Plain holder for a start value, an end value and a state.
 */
namespace DatenObelisk
{
    public class WStartEnde
    {
        public int start = 0;
        public int ende = 0;
        public int zustand = 0;
    }
}
