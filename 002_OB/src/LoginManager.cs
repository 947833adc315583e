/// <summary>
/// Lazily created singleton login service whose Start, OnDestroy and Update overrides are all
/// empty, so it adds nothing beyond LoginServiceObject.
/// </summary>
public class LoginManager : LoginServiceObject
{
    private static LoginManager m_instance;

    public static LoginManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LoginManager();
            }

            return m_instance;
        }
    }

    private LoginManager()
    {
    }	

    public override void Start()
    {
    }

    public override void OnDestroy()
    {
    }

	public override void Update() 
	{
	}
}
