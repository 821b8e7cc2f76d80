/// <summary>
/// Data holder with a public number field and a Data string.
/// </summary>
public  class GameModel: IGameModel
{
    public int number;
    public string Data { get; set; }

}
