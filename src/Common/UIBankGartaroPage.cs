/// <summary>
/// The Gartaro bank page, opened showing the room it was opened for.
/// </summary>
public class UIBankGartaroPage : UIBankPage
{
}
