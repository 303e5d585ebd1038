/*
 * Hands out one shared color-map object per ColorMapMode, creating each map only the first time it
 * is asked for. GetColorMap switches on the mode and calls a private getter. The getter creates
 * its map under that map's own lock and returns the cached instance after that. Instances are
 * cached per factory object, so two factories create separate map objects.
 */
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;


namespace EVNEZO.CustomControls.BeamPlot.Factory
{
    public class ColorMapFactory : IColorMapFactory
    {
        /// <summary>
        /// Each field stays null until its first request and then holds one instance for the
        /// factory's lifetime. Callers share that instance, so they should treat it as read-only.
        /// </summary>
        private IColorMap greyColorMap;
        private IColorMap hotColorMap;
        private IColorMap infernoColorMap;
        private IColorMap jetColorMap;
        private IColorMap viridisColorMap;

        /// <summary>
        /// There is one lock per map rather than a single lock, so building one map never blocks a
        /// request for a different map.
        /// </summary>
        private readonly object greyMapLock = new object();
        private readonly object hotMapLock = new object();
        private readonly object infernoMapLock = new object();
        private readonly object jetMapLock = new object();
        private readonly object viridisMapLock = new object();

        public ColorMapFactory() { }

        public IColorMap GetColorMap(ColorMapMode colorMapEnum)
        {
            IColorMap colorMap = null;

            switch (colorMapEnum)
            {
                case ColorMapMode.Grey:
                    colorMap = GetGreyColorMap();
                    break;
                case ColorMapMode.Hot:
                    colorMap = GetHotColorMap();
                    break;
                case ColorMapMode.Inferno:
                    colorMap = GetInfernoColorMap();
                    break;
                case ColorMapMode.Jet:
                    colorMap = GetJetColorMap();
                    break;
                case ColorMapMode.Viridis:
                    colorMap = GetViridisColorMap();
                    break;
                // Any mode without a case returns null, so callers must check the result before
                // using it.
                default:
                    colorMap = null;
                    break;
            }

            return colorMap;
        }

        private IColorMap GetGreyColorMap()
        {
            // The null check sits inside the lock, so two threads that ask at once still produce
            // exactly one instance. The return happens after the lock is released, when the field
            // is already non-null.
            lock (greyMapLock)
            {
                if (greyColorMap == null)
                {
                    greyColorMap = new GreyColorMap();
                }
            }

            return greyColorMap;
        }

        private IColorMap GetHotColorMap()
        {
            lock (hotMapLock)
            {
                if (hotColorMap == null)
                {
                    hotColorMap = new HotColorMap();
                }
            }

            return hotColorMap;
        }

        private IColorMap GetInfernoColorMap()
        {
            lock (infernoMapLock)
            {
                if (infernoColorMap == null)
                {
                    infernoColorMap = new InfernoColorMap();
                }
            }

            return infernoColorMap;
        }

        private IColorMap GetJetColorMap()
        {
            lock (jetMapLock)
            {
                if (jetColorMap == null)
                {
                    jetColorMap = new JetColorMap();
                }
            }

            return jetColorMap;
        }

        private IColorMap GetViridisColorMap()
        {
            lock (viridisMapLock)
            {
                if (viridisColorMap == null)
                {
                    viridisColorMap = new ViridisColorMap();
                }
            }

            return viridisColorMap;
        }
    }
}
