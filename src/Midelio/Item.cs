namespace Midelio
{
    /// <summary>
    /// A store product; Key is its product key.
    /// </summary>
    public class Item
    {
        public string Key;
    }
}
