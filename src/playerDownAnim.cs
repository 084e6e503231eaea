/// <summary>
/// The downed player plays its fall as a downed guard does.
/// </summary>
public class playerDownAnim : guardDownScript
{
    public void kaadaPelaaja(int animNro)
    {
        kaytaAnimaatiota(animNro);
    }
}
