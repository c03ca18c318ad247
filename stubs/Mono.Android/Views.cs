// Stand-in for Android.Views, Android.Widget and Android.Webkit: views sized and drawn by the
// stand-in device, touch dispatch as Android orders it, the gesture detector, toasts, and the
// inflater of the app's layout XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using StandIn;

namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public enum LayerType
    {
        None = 0,
        Software = 1
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2
    }

    public class MotionEvent
    {
        private readonly float x;
        private readonly float y;

        public MotionEvent(MotionEventActions action, float x, float y, long eventTime)
        {
            Action = action;
            this.x = x;
            this.y = y;
            EventTime = eventTime;
        }

        public MotionEventActions Action { get; }
        public long EventTime { get; }
        public float GetX() => x;
        public float GetY() => y;
        internal MotionEvent Offset(float dx, float dy) => new MotionEvent(Action, x + dx, y + dy, EventTime);
    }

    public class WindowInsets
    {
        /// <summary>
        /// Fixed at 0 in this stub, unlike Android, which reports the height of the system bars at
        /// the bottom of the window.
        /// </summary>
        public int SystemWindowInsetBottom => 0;
    }

    public class Display
    {
        public void GetSize(Point outSize)
        {
            outSize.X = Device.ScreenWidth;
            outSize.Y = Device.ScreenHeight;
        }
    }

    public class IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class View
    {
        private EventHandler click;
        private View touchTarget;
        internal readonly List<View> Children = new List<View>();
        internal AttributeSet Attributes;

        public View(Context context) : this(context, null)
        {
        }

        public View(Context context, IAttributeSet attrs)
        {
            Context = context;
            Attributes = attrs as AttributeSet;
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public Context Context { get; }
        public Android.Content.Res.Resources Resources => Context?.Resources;
        public int Id { get; set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        public event EventHandler Click
        {
            add => click += value;
            remove => click -= value;
        }

        public void SetLayerType(LayerType layerType, Paint paint)
        {
        }

        /// <summary>
        /// Does nothing in this stub, while Android schedules a new OnDraw for the view.
        /// </summary>
        public void Invalidate()
        {
        }

        public virtual WindowInsets OnApplyWindowInsets(WindowInsets insets)
        {
            foreach (var child in Children)
            {
                child.OnApplyWindowInsets(insets);
            }
            return insets;
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        internal void Layout(int left, int top, int width, int height)
        {
            Left = left;
            Top = top;
            int oldw = Width, oldh = Height;
            Width = width;
            Height = height;
            if (oldw != width || oldh != height)
            {
                OnSizeChanged(width, height, oldw, oldh);
            }
            foreach (var child in Children)
            {
                var a = child.Attributes;
                int w = a?.Size("layout_width", width, child) ?? width;
                int h = a?.Size("layout_height", height, child) ?? height;
                var gravity = a?.Get("layout_gravity") ?? "";
                // Only layout_gravity and the left and top margins place a child: any center value
                // centers it across but only an exact center centers it down, so center_vertical
                // is ignored, unlike Android's FrameLayout.
                int x = gravity.Contains("center") ? (width - w) / 2 : a?.Dimension("layout_marginLeft") ?? 0;
                int y = gravity == "center" ? (height - h) / 2 : a?.Dimension("layout_marginTop") ?? 0;
                child.Layout(x, y, w, h);
            }
        }

        internal virtual int WrapWidth => 0;
        internal virtual int WrapHeight => 0;

        internal void Draw(Canvas canvas)
        {
            canvas.Sk.Save();
            canvas.Sk.Translate(Left, Top);
            canvas.Sk.ClipRect(new SkiaSharp.SKRect(0, 0, Width, Height));
            OnDraw(canvas);
            foreach (var child in Children)
            {
                child.Draw(canvas);
            }
            canvas.Sk.Restore();
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                touchTarget = null;
                foreach (var child in Enumerable.Reverse(Children))
                {
                    var x = e.GetX();
                    var y = e.GetY();
                    if (x >= child.Left && x < child.Left + child.Width && y >= child.Top && y < child.Top + child.Height &&
                        child.DispatchTouchEvent(e.Offset(-child.Left, -child.Top)))
                    {
                        touchTarget = child;
                        return true;
                    }
                }
            }
            else if (touchTarget != null)
            {
                var handled = touchTarget.DispatchTouchEvent(e.Offset(-touchTarget.Left, -touchTarget.Top));
                if (e.Action == MotionEventActions.Up)
                {
                    touchTarget = null;
                }
                return handled;
            }
            // Move and Up land here even when this view declined the Down, whereas Android sends
            // no more of that gesture to a view that returned false for it.
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (click == null)
            {
                return false;
            }
            if (e.Action == MotionEventActions.Up && e.GetX() >= 0 && e.GetX() < Width && e.GetY() >= 0 && e.GetY() < Height)
            {
                click(this, EventArgs.Empty);
            }
            return true;
        }

        public View FindViewById(int id) => Id == id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
    }

    /// <summary>Builds a view tree from a layout of the app's res/layout folder.</summary>
    internal static class LayoutInflater
    {
        public static View Inflate(Context context, int layoutId)
        {
            using (var stream = Device.OpenResource(layoutId))
            {
                if (stream == null)
                {
                    throw new Android.Content.Res.Resources.NotFoundException($"Layout resource ID #0x{layoutId:x}");
                }
                return Create(context, XElement.Load(stream));
            }
        }

        private static View Create(Context context, XElement element)
        {
            var name = element.Name.LocalName;
            // An element whose class is not found throws InvalidOperationException here, where
            // Android throws InflateException.
            var type = new[] { "Android.Widget." + name, "Android.Webkit." + name, "Android.Views." + name }
                .Select(n => typeof(View).Assembly.GetType(n)).FirstOrDefault(t => t != null)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException($"Binary XML: Error inflating class {name}");
            var attrs = new AttributeSet(element);
            var view = (View)Activator.CreateInstance(type, context, attrs);
            var id = attrs.Get("id");
            if (id != null)
            {
                view.Id = Device.ResourceId("id", id.Substring(id.IndexOf('/') + 1));
            }
            foreach (var child in element.Elements())
            {
                view.Children.Add(Create(context, child));
            }
            return view;
        }
    }

    public class GestureDetector
    {
        private readonly IOnGestureListener listener;
        private readonly List<MotionEvent> samples = new List<MotionEvent>();

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                samples.Clear();
                samples.Add(e);
                return listener.OnDown(e);
            }
            samples.Add(e);
            if (e.Action != MotionEventActions.Up || samples.Count < 2)
            {
                return false;
            }
            // velocity over the last 100 ms, or over the last move where that was slower
            var from = samples.First(s => e.EventTime - s.EventTime <= 100);
            if (from == e)
            {
                from = samples[samples.Count - 2];
            }
            var seconds = Math.Max(1, e.EventTime - from.EventTime) / 1000f;
            var vx = (e.GetX() - from.GetX()) / seconds;
            var vy = (e.GetY() - from.GetY()) / seconds;
            // A fixed threshold of 50 pixels a second decides the fling, unlike Android, which
            // takes its minimum fling velocity from the device's ViewConfiguration and measures
            // with a VelocityTracker.
            return (Math.Abs(vx) > 50 || Math.Abs(vy) > 50) && listener.OnFling(samples[0], e, vx, vy);
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
        }

        public class SimpleOnGestureListener : IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class FrameLayout : View
    {
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TextView : View
    {
        private readonly Paint paint = new Paint(PaintFlags.AntiAlias) { Color = Color.White, TextSize = 20 };
        private string text;

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            var value = a?.Get("text");
            text = value != null && value.StartsWith("@string/") ? context.GetString(Device.ResourceId("string", value.Substring(8))) : value;
            paint.TextSize = a?.Dimension("textSize") ?? 20;
            if (a?.Get("textColor") != null)
            {
                paint.Color = Color.ParseColor(a.Get("textColor"));
            }
            Gravity = (a?.Get("gravity") ?? "").Contains("center") ? GravityFlags.Center : 0;
        }

        public string Text
        {
            get => text;
            set => text = value;
        }

        public GravityFlags Gravity { get; set; }

        public void SetTextColor(Color color) => paint.Color = color;

        public void SetTypeface(Typeface tf, TypefaceStyle style) => paint.SetTypeface(Typeface.Create(tf, style));

        internal override int WrapWidth
        {
            get
            {
                var bounds = new Rect();
                paint.GetTextBounds(text ?? "", 0, (text ?? "").Length, bounds);
                return bounds.Width() + 4;
            }
        }

        internal override int WrapHeight => (int)(paint.TextSize * 1.3f);

        protected override void OnDraw(Canvas canvas)
        {
            var center = Gravity == GravityFlags.Center;
            paint.TextAlign = center ? Paint.Align.Center : Paint.Align.Left;
            // Draws one line, centred vertically and never wrapped, whereas Android's TextView
            // wraps long text over several lines and by default starts it at the top.
            canvas.DrawText(text, center ? Width / 2f : 0, Height / 2f + paint.TextSize * 0.35f, paint);
        }
    }

    public class Button : TextView
    {
        private readonly Paint background = new Paint(PaintFlags.AntiAlias) { Color = Color.ParseColor("#2196F3") };

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Gravity = GravityFlags.Center;
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.Sk.DrawRoundRect(new SkiaSharp.SKRect(0, 0, Width, Height), 8, 8, background.Sk);
            base.OnDraw(canvas);
        }
    }

    public class ImageView : View
    {
        private Drawable drawable;

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetImageDrawable(Drawable drawable)
        {
            this.drawable = drawable;
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The drawable is stretched over the whole view, unlike Android's ImageView, whose
            // default FIT_CENTER scale keeps its aspect ratio.
            drawable?.SetBounds(0, 0, Width, Height);
            drawable?.Draw(canvas);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        private readonly string text;
        private readonly ToastLength duration;

        private Toast(Context context, string text, ToastLength duration)
        {
            this.text = text;
            this.duration = duration;
            View = new FrameLayout(context, null);
            View.Children.Add(new TextView(context, null) { Id = Android.Resource.Id.Message, Text = text });
        }

        public View View { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);

        /// <summary>
        /// Gravity and offsets are ignored in this stub, unlike Android, which places the toast by
        /// them.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset)
        {
        }

        public void Show()
        {
            // A new toast replaces the one shown, whereas Android queues toasts and shows them one
            // after another.
            Device.LastToast = (text, Device.Now + (duration == ToastLength.Long ? 3500 : 2000));
            Device.Log("Toast", text);
        }
    }
}

namespace Android.Webkit
{
    using Android.Views;

    public class WebView : View
    {
        private readonly Paint paint = new Paint(PaintFlags.AntiAlias) { Color = Color.White, TextSize = 28 };
        private string text = "";

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            // Only strips tags, turning line and block ends into line breaks, and decodes
            // entities; no HTML is laid out and no script run, unlike Android's WebView.
            text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(data, @"<(br|/p|/h\d|/li)[^>]*>", "\n"), "<[^>]+>", ""));
            Device.Log("WebView", $"loaded {mimeType}: {Regex.Replace(text, @"\s+", " ").Trim()}");
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawPaint(new Paint { Color = Color.White });
            paint.Color = Color.Black;
            float y = paint.TextSize * 1.5f;
            foreach (var paragraph in text.Split('\n'))
            {
                var line = "";
                foreach (var word in paragraph.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    var bounds = new Rect();
                    paint.GetTextBounds(line + " " + word, 0, line.Length + word.Length + 1, bounds);
                    if (bounds.Width() > Width - 40 && line.Length > 0)
                    {
                        canvas.DrawText(line, 20, y, paint);
                        y += paint.TextSize * 1.4f;
                        line = word;
                    }
                    else
                    {
                        line = line.Length == 0 ? word : line + " " + word;
                    }
                }
                canvas.DrawText(line, 20, y, paint);
                y += paint.TextSize * 1.4f;
            }
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    /// <summary>The attributes of one element of a layout, with dp and sp counted as pixels (density 1).</summary>
    internal class AttributeSet : IAttributeSet
    {
        private readonly XElement element;

        public AttributeSet(XElement element)
        {
            this.element = element;
        }

        public string Get(string name) => (string)element.Attribute(XName.Get(name, Device.AndroidNs)) ?? (string)element.Attribute(name);

        public int? Dimension(string name)
        {
            var value = Get(name);
            return value == null ? (int?)null : (int)float.Parse(Regex.Match(value, @"-?[\d.]+").Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public int Size(string name, int parent, Views.View view)
        {
            var value = Get(name);
            return value switch
            {
                null or "match_parent" or "fill_parent" => parent,
                "wrap_content" => name == "layout_width" ? view.WrapWidth : view.WrapHeight,
                _ => Dimension(name).Value
            };
        }
    }

    public static class Log
    {
        public static int Info(string tag, string msg)
        {
            Device.Log(tag, msg);
            // Returns 0 here, while Android returns the number of bytes written.
            return 0;
        }
    }
}
