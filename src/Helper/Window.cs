namespace Space_Opera.Helper
{
    /// <summary>
    /// Allgemeines Fenster mit Titel, Text, Button und Schließen-Button (aufgebaut wie KampfBeginn)
    /// </summary>
    public class Window : KampfBeginn
    {
        public Window()
        {
            // Only the first button's label is set here; everything else comes from KampfBeginn.
            Button_01 = "OK";
        }
    }
}
