using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent
{
    /// <summary>
    /// A message box whose title, text and buttons are resource keys, like Form.SetTitle. A button
    /// shows only once its text is set.
    /// </summary>
    public class GenericAlert : Window
    {
        private readonly TextBlock titleTextBlock = new TextBlock { Margin = new Thickness(5), FontWeight = FontWeights.Bold };
        private readonly TextBlock descriptionTextBlock = new TextBlock { Margin = new Thickness(5), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
        private readonly Button leftButton = new Button { Margin = new Thickness(5), MinWidth = 70, Visibility = Visibility.Collapsed };
        private readonly Button rightButton = new Button { Margin = new Thickness(5), MinWidth = 70, Visibility = Visibility.Collapsed };

        public GenericAlert()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(leftButton);
            buttons.Children.Add(rightButton);
            StackPanel panel = new StackPanel();
            panel.Children.Add(titleTextBlock);
            panel.Children.Add(descriptionTextBlock);
            panel.Children.Add(buttons);
            Content = panel;
        }

        public void SetTitle(string title)
        {
            titleTextBlock.Text = Properties.Resources.ResourceManager.GetString(title);
        }

        public void SetDescription(string description)
        {
            descriptionTextBlock.Text = Properties.Resources.ResourceManager.GetString(description);
        }

        public void SetLeftButtonText(string text)
        {
            leftButton.Content = Properties.Resources.ResourceManager.GetString(text);
            leftButton.Visibility = Visibility.Visible;
        }

        public void SetRightButtonText(string text)
        {
            rightButton.Content = Properties.Resources.ResourceManager.GetString(text);
            rightButton.Visibility = Visibility.Visible;
        }

        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler handler)
        {
            leftButton.Click += handler;
        }

        public void SetRightButtonRoutedEventHandler(RoutedEventHandler handler)
        {
            rightButton.Click += handler;
        }
    }

    /// <summary>
    /// Names the component and its version.
    /// </summary>
    public class About : Window
    {
        public About()
        {
            Title = "About";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            System.Reflection.AssemblyName name = typeof(About).Assembly.GetName();
            Content = new TextBlock { Margin = new Thickness(10), Text = name.Name + " " + name.Version };
        }
    }
}
