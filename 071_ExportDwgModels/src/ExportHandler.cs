/*
 * Holds a filename and the layers added to it, in insertion order; layers are appended as given,
 * duplicates and null included.
 */
using System.Collections.Generic;

namespace ExportDwgModels
{
    public class ExportHandler
    {
        public string Filename { get; set; }
        public List<Layer> Layers = new List<Layer>();

        public ExportHandler()
        {
        }

        public ExportHandler(string filename)
        {
            Filename = filename;
        }

        public void AddLayer(Layer layer)
        {
            Layers.Add(layer);
        }
    }
}
