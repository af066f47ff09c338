public class AsteroidM : AsteroidG
{
}
