/// <summary>
/// The bank page of the vertical layout, opened showing the room it was opened for.
/// </summary>
public class UIBankPageForVertical : UIBankPage
{
    /// <summary>
    /// The flags change nothing here.
    /// </summary>
    public void OpenBankPage(bool inGame, bool flag, string roomId, bool flag2)
    {
        OpenBankPage(inGame, flag, roomId);
    }
}
