using System;

namespace Balancer.Model
{
    /// <summary>
    /// Carries the model that has just been loaded.
    /// </summary>
    public class LoadModelEventArgs : EventArgs
    {
        public readonly ModelRoot model;

        public LoadModelEventArgs(ModelRoot model)
        {
            this.model = model;
        }
    }

    public delegate void LoadModelEventHandler(object sender, LoadModelEventArgs e);
}
