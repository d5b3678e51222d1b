/*
 * Supplies the Canvas game object: fetches or adds a CanvasFacebookGameObject component and
 * attaches a new CanvasFacebook only when none is set, so repeated reads reuse one instance.
 */
namespace Facebook.Unity.Canvas
{
    internal class CanvasFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override FacebookGameObject FBGameObject
        {
            get
            {
                var fbGameObject = ComponentFactory.GetComponent<CanvasFacebookGameObject>(
                    ComponentFactory.IfNotExist.AddNew);
                if (fbGameObject.Facebook == null)
                {
                    fbGameObject.Facebook = new CanvasFacebook();
                }

                return fbGameObject;
            }
        }
    }
}
