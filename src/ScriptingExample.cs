using BrainBit.TinyPNG;
using UnityEngine;

public class ScriptingExample : MonoBehaviour
{
    //Start of variable declaration

    //ApiKey variable (to be filled in in the Unity inspector)
    public string ApiKey;

    //Path to the image we want crunched
    private string _path;

    //TinyPngThread instance
    private TinyPngThread _thread;

    //Texture instance
    private Texture2D _texture;

    //MeshRenderer
    private MeshRenderer _renderer;

    //End of variable declaration

    //Startup setup
    public void Awake()
    {
        _path = Application.dataPath + "/unitytinypng/Example/Img/BrainBitStudios.png";

        if (this.gameObject.GetComponent<MeshRenderer>())
        {
            _renderer = this.gameObject.GetComponent<MeshRenderer>();
        }

        // The thread component lives on a child object, so it goes away when this object is
        // destroyed.
        GameObject threadObject = new GameObject("New Thread");
        _thread = threadObject.AddComponent<TinyPngThread>();
        threadObject.transform.parent = this.transform;
    }

    //Each frame update when running the app
    public void Update()
    {
        if (_texture != null && _renderer != null)
        {
            _renderer.material.SetTexture(Shader.PropertyToID("_MainTex"), _texture);
        }
    }

    //On GUI Buttons
    public void OnGUI()
    {
        if (GUILayout.Button("Start") && !string.IsNullOrEmpty(ApiKey))
        {
            // The last compression's clean-up destroyed the component, so a new one is added to
            // the child object that remains.
            if (_thread == null)
                _thread = transform.Find("New Thread").gameObject.AddComponent<TinyPngThread>();
            // Removed first, so a press while a compression is running does not add them twice.
            _thread.ProcessData -= _processTexture;
            _thread.ProcessData += _processTexture;
            _thread.Finish -= _cleanUp;
            _thread.Finish += _cleanUp;

            _thread.Name = "Example Thread";
            _thread.Logging = true;

            _thread.Compress(ApiKey, _path);
        }
    }

    //Process Actions
    private void _processTexture(TinyPngThread thread)
    {
        if (thread.ResultBytes.Length > 0)
        {
            // 40x40 is only the starting size. LoadImage resizes the texture to the decoded image.
            _texture = new Texture2D(40, 40);
            _texture.LoadImage(thread.ResultBytes);
        }
    }

    //Clean up thread
    private void _cleanUp(TinyPngThread thread)
    {
        // Removes only the component. The "New Thread" child object remains for the next Start.
        Destroy(_thread);
    }
}
