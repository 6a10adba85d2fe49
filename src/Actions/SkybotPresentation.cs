/*
 * Provides the designer presentation for SkybotAction, which the ActionPresentation attribute
 * links to this class. Each fixed-size icon comes from the same R.ActionSkybot resource through
 * IconHelper, and the combo icon returns that resource unchanged. The properties are read-only and
 * keep no state.
 */
using System.Drawing;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Plugins.UI;
using AutoMate.Resources.Plugins.BrareRa;

namespace AutoMate.Plugins.BrareRa.UI.Actions
{
    [ActionPresentation(Presents = typeof(SkybotAction))]
    public class SkybotPresentation : ActionPresentation
    {
        public override Icon ActionIcon16
        {
            get
            {
				return IconHelper.GetSize16( R.ActionSkybot );
            }
        }

        public override Icon ActionIcon32
        {
            get
            {
				return IconHelper.GetSize32( R.ActionSkybot );
            }
        }

        public override Icon ActionIcon48
        {
            get
            {
				return IconHelper.GetSize48( R.ActionSkybot );
            }
        }
        public override Icon ActionIcon64
        {
            get { return IconHelper.GetSize64(R.ActionSkybot); }
        }
        /// <summary>
        /// The default window size is fixed at 750 by 625.
        /// </summary>
        public override int DefaultWindowWidth
        {
            get
            {
                return 750;
            }
        }
        public override int DefaultWindowHeight
        {
            get
            {
                return 625;
            }
        }
		public override Icon ActionIconCombo
		{
			get
			{
				return R.ActionSkybot;
			}
		}
		/// <summary>
		/// Returns string.Empty, so this property supplies no vector brush text.
		/// </summary>
		public override string VectorDrawingBrush
		{
			get
			{
				return string.Empty;
			}
		}
    }
}
