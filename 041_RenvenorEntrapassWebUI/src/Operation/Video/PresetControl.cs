namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using Nevron.Nov.UI;

    /// <summary>
    /// The preset list of one PTZ camera: one row per preset of the camera's view model.
    /// </summary>
    public class PresetControl : ControlBase
    {
        private readonly NListBox listBox;

        public PresetControl(VideoCameraViewModel viewModel)
        {
            this.listBox = new NListBox();
            viewModel.PresetCollection?.ForEach(p => this.listBox.Items.Add(new NListBoxItem(p.Model?.Name ?? p.CurrentName) { Tag = p }));
        }

        public override NWidget GetWidget() => this.listBox;
    }
}
