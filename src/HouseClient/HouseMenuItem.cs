namespace HouseClient
{
    /// <summary>A menu, toolbar or tree command of the main window: its key (the cmd) and its text.</summary>
    public class HouseMenuItem
    {
        public string Key { get; set; }

        public string Text { get; set; }
    }
}
