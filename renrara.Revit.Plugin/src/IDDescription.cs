namespace renrara.Revit.Plugin
{
    /// <summary>
    /// An identifier with its description, for drop-down lists.
    /// </summary>
    public class IDDescription<T>
    {
        public IDDescription(T id, string description)
        {
            ID = id;
            Description = description;
        }

        public T ID { get; set; }

        public string Description { get; set; }
    }
}
