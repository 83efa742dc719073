/*
 * A font toolbar that formats a RichTextBox handed in by its creator. The constructor stores that
 * box and waits for Loaded, when BindFont fills the size and font lists and applies the first font
 * and size. Each list or button handler then sets one property on the whole box: family, size,
 * weight, style or foreground. Underline instead goes onto the document's full text range and is
 * mirrored in isUnderscore.
 */
using System.Drawing.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Solredex.CC.FontCompleteContorl
{
    /// <summary>
    /// FontControl.xaml 的交互逻辑
    /// </summary>
    public partial class FontControl : UserControl
    {
        /// <summary>
        /// The box this toolbar formats. It is set before InitializeComponent so handlers always
        /// have a target.
        /// </summary>
        RichTextBox m_richTextBox;
        
        /// <summary>
        /// Tracks the underline toggle, set only by bnt_Underscore_Click; it starts false.
        /// </summary>
        public bool isUnderscore;
        //初始化控件
        public FontControl(RichTextBox richTextBox )
        {
            m_richTextBox = richTextBox;
            InitializeComponent();
            Loaded += new RoutedEventHandler(FontControl_Loaded);
        }


        //控件第一次被呈现时发生
        private void FontControl_Loaded(object sender, RoutedEventArgs e)
        {
            BindFont();
        }

        //初始化字体列表、字体大小
        /// <summary>
        /// 从微软操作系统获取字体列表并绑定到字体列表框
        /// 字体列表框初始化为“宋体”
        /// 将字体大小列表绑定到字体大小框
        /// 字体大小框初始化为“10pt”
        /// </summary>
        private void BindFont()
        {
            // Adds sizes 8 through 28, which is 21 items, so SelectedIndex 2 selects 10.
            for (int i = 8; i <= 28; i++)
            {
                cbox_FontSize.Items.Add(i);    //向字号列表中添加项，i为int类值
            }
            cbox_FontSize.SelectedIndex = 2;    //当前选项从0开始计数

            // 实例化InstalledFontCollection类
            InstalledFontCollection ifc = new InstalledFontCollection();

            // 遍历FontFamily类型的字体构造集合数组，并添加到字体列表
            foreach (System.Drawing.FontFamily ff in ifc.Families)
            {
                this.cbox_FontList.Items.Add(ff.Name); //ff.Name 字体名称
            }
            // Only the name strings are kept, so the collection can be released here.
            ifc.Dispose();

            // Picks the matching list item if that font is installed; the next line uses this text
            // either way.
            cbox_FontList.Text = "宋体";    //从字体集合里选中你想要的字体名 

            //初始化字体格式
            this.m_richTextBox.FontFamily = new System.Windows.Media.FontFamily(cbox_FontList.Text); //为所选文本设置字体名
            FontSizeConverter converter = new FontSizeConverter();
            // For example "10" becomes "10pt", which FontSizeConverter turns into
            // device-independent units: 10 × 96 / 72 ≈ 13.33.
            this.m_richTextBox.FontSize = (double)converter.ConvertFromString(cbox_FontSize.SelectedItem.ToString() + "pt");
        }

        //字体更改方法
        private void cbox_FontList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A typed name that matches no installed font clears the selection; the box keeps its font.
            if (this.cbox_FontList.SelectedItem != null)
            {
                this.m_richTextBox.FontFamily = new System.Windows.Media.FontFamily(this.cbox_FontList.SelectedItem.ToString());
            }
        }
        //字号设置
        private void cbox_FontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the update while the box shows no text; the size itself comes from
            // SelectedItem.
            if (cbox_FontSize.Text != "")
            {
                FontSizeConverter converter = new FontSizeConverter();
                m_richTextBox.FontSize = (double)converter.ConvertFromString(cbox_FontSize.SelectedItem.ToString() + "pt");
            }
        }

        //加粗设置
        private void bnt_Bold_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so null counts as unchecked here.
            if (bnt_Bold.IsChecked == true)
            {
                m_richTextBox.FontWeight = FontWeights.Bold;//字体权重设置为粗体

            }
            else
            {
                m_richTextBox.FontWeight = FontWeights.Normal;//字体权重设置为正常
            }

        }

        //倾斜设置
        private void bnt_Tilt_Click(object sender, RoutedEventArgs e)
        {
            if (bnt_Tilt.IsChecked == true)
            {
                m_richTextBox.FontStyle = FontStyles.Italic;//字体样式设置为倾斜
            }
            else
            {
                m_richTextBox.FontStyle = FontStyles.Normal;//字体样式设置为正常
            }

        }

        //下划线设置
        private void bnt_Underscore_Click(object sender, RoutedEventArgs e)
        {
            // The range spans the whole document, so underline goes onto all existing text, not
            // just the selection.
            TextRange textRange = new TextRange(m_richTextBox.Document.ContentStart, m_richTextBox.Document.ContentEnd);
            if (bnt_Underscore.IsChecked == true)
            {
                textRange.ApplyPropertyValue(Inline.TextDecorationsProperty, TextDecorations.Underline);//添加下划线
                isUnderscore = true;
            }
            else
            {
                // A null value clears the underline decoration from the range.
                textRange.ApplyPropertyValue(Inline.TextDecorationsProperty, null);//删除下划线
                isUnderscore = false;
            }

        }

        //字体颜色设置
        private void ColorPicker_Color_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            // Selects all text, then sets Foreground on the control itself.
            this.m_richTextBox.SelectAll();

            m_richTextBox.Foreground = new SolidColorBrush(ColorPicker_Color.SelectedColor);//设置字体颜色
        }
    }
}
