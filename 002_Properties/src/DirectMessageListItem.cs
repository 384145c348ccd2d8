/*
 * Paints one 30-pixel row for a direct message in a custom list and reports whether a mouse point
 * falls on that row. Pintar fills the background, can draw a mail icon, then draws the other
 * party's avatar from AppState.ImageCache or a blank square. It then writes the @name, the elapsed
 * time and the message text flattened to one line. IsOutgoing decides whether the recipient or the
 * sender counts as the other party. HitTest relies on the ItemHeight that Pintar sets, so a row
 * that has not been painted yet reports no hit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using DMEraser;
using Twitterizer;

public sealed class DirectMessageListItem : DMEraser.AListViewItem
{
	#region "Atributos de la clase root"

	/// <summary>
	/// Chooses the darker background shade for the row, and the lighter one for the placeholder
	/// avatar square.
	/// </summary>
	public bool IsHighlighted;
	/// <summary>
	/// Gates only the mail icon, not the avatar.
	/// </summary>
	public bool showAvatar;
	public bool IsOutgoing;
	/// <summary>
	/// Stays 0 until the first Pintar call sets it to 30.
	/// </summary>
	public int ItemHeight;

	private TwitterDirectMessage message;
	/// <summary>
	/// Color of message
	/// </summary>
	private Color colorMessage = Color.FromArgb(56,56,56);
	/// <summary>
	/// Color border
	/// </summary>
	private Color colorOrange = Color.FromArgb(255, 132, 0);
	/// <summary>
	/// Color of nick name.
	/// </summary>
	private Color colorBlack = Color.Black;
	/// <summary>
	/// Color even.
	/// </summary>
	private Color colorEven = Color.FromArgb(230, 230, 230);
	/// <summary>
	/// Color odd
	/// </summary>
	private Color colorOdd = Color.FromArgb(212, 212, 212);
	#endregion

	#region "Constructor"
	public DirectMessageListItem()
	{
	}
	#endregion
	
	#region Metodos
	public TwitterDirectMessage GetMessage()
	{
		return message;
	}
	
	public void SetMessage(TwitterDirectMessage status)
	{
		this.message = status;
	}
	#endregion

	#region "Metodos Redimensionables.
	/// <summary>
	/// Requires SetMessage first, because every text and cache lookup reads the stored message.
	/// Returns the row height, 30.
	/// </summary>
	public override int Pintar(Graphics graf, int x, int y, int w, int margen)
	{
		int cy = y;
		int cx = x;
		ItemHeight = 30;
		Color colorFondo = (IsHighlighted) ? colorOdd : colorEven;
		SolidBrush debg = new SolidBrush(colorFondo);
		graf.FillRectangle(debg, new Rectangle(cx, cy, w, ItemHeight));

		if (showAvatar)
		{
			Image correo;
			// The mail image is read from disk on every paint and freed once drawn; Checked picks the
			// marked variant.
			if (this.Checked){
				correo = Image.FromFile(Path.Combine(AppState.resourcesFolder, "correoMarcado.png"));
			}else{
				correo = Image.FromFile(Path.Combine(AppState.resourcesFolder, "correo.png"));
			}
			
			graf.DrawImage(correo, cx+10, cy+10);
			correo.Dispose();
		}


		// find user image in cache.
	    Image message_user_img_Sender = null;
		if (AppState.ImageCache.ContainsKey (GetMessage().SenderScreenName)) {
			message_user_img_Sender = AppState.ImageCache [GetMessage().SenderScreenName];
		}
		
		// En caso de Directo personal si es un mensaje enviado la imagen es diferente.
		Image message_user_img_Recipient = null;
		if (IsOutgoing && AppState.ImageCache.ContainsKey (GetMessage().RecipientScreenName)) {
			message_user_img_Recipient = AppState.ImageCache [GetMessage().RecipientScreenName];
		}
		
		// Imagen del remitente.
		if (!IsOutgoing) {
			int ix1, iy1;
			ix1 = cx + 35;
			iy1 = cy + 2;
			if (message_user_img_Sender != null)
				graf.DrawImage (message_user_img_Sender, ix1, iy1);
			else {
				// The placeholder takes the opposite shade from the row background, so the empty
				// avatar slot still shows as a 26x26 square.
				Color colorback = (IsHighlighted) ? colorEven : colorOdd;
				using (SolidBrush cuadro = new SolidBrush(colorback)) graf.FillRectangle(cuadro, new Rectangle(ix1, iy1, 26, 26));
			}
		} else {
			// o destinatario.
			int ix, iy;
			ix = cx + 35;
			iy = cy + 2;
			if (message_user_img_Recipient != null)
				graf.DrawImage (message_user_img_Recipient, ix, iy);
			else {
				Color colorback = (IsHighlighted) ? colorEven : colorOdd;
				using (SolidBrush cuadro = new SolidBrush(colorback)) graf.FillRectangle(cuadro, new Rectangle(ix, iy, 26, 26));
			}
		}
		
		SolidBrush userbrush = new SolidBrush(colorBlack);
		Font userFont = new Font(StringLookup.DecodeString(-1993582269), 8, FontStyle.Regular);
		// For x = 0 and w = 600, the name goes at (70, 10) and the time at X 170. The message box
		// below then starts at X 270 with width 600 - 270 = 330, covering the full 30-pixel
		// height.
		RectangleF userLayout = new RectangleF(cx, cy, w - cx, ItemHeight);
		userLayout.X += 70;
		userLayout.Y += 10;
		if (IsOutgoing)
			graf.DrawString("@" + GetMessage().RecipientScreenName, userFont, userbrush, userLayout);
		else
			graf.DrawString("@" + GetMessage().SenderScreenName, userFont, userbrush, userLayout);			

		// Fecha y hora.
		userLayout.X += 100;
		graf.DrawString (FormatHelper.FormatElapsed (GetMessage().CreatedDate), userFont, userbrush, userLayout);
		userLayout.X += 100;

		// Dibujar mensaje.
		Rectangle rMessage = new Rectangle((int)userLayout.X, cy, (int)userLayout.Width - 270, (int)userLayout.Height);
		// The system newline is replaced first, then any bare "\n" left over, so the whole message
		// fits on the single row.
		string reply = GetMessage().Text.Replace(Environment.NewLine, " ");
		reply = reply.Replace ("\n", " ");
		StringFormat sfLeft = new StringFormat();
		// Centres the text vertically in the 30-pixel box, since that box starts at the row top
		// rather than 10 pixels down like the name.
		sfLeft.LineAlignment = StringAlignment.Center;			
		graf.DrawString(reply, userFont, userbrush, rMessage, sfLeft);
		debg.Dispose();
		userbrush.Dispose();
		userFont.Dispose();
		sfLeft.Dispose();
		
		return ItemHeight;
	
	}
	
	
	public override bool HitTest(Point mouse, int y, ref int myHeight, int maxW)
	{
		// recuperar la altura.
		myHeight = ItemHeight;
		// The mouse is treated as a 1x1 rectangle against a full-width band starting at y. With y
		// = 60 and height 30, mouse Y from 60 to 89 hits and 90 does not. A height of 0 never
		// hits.
		if (new Rectangle(mouse.X, mouse.Y, 1,1).IntersectsWith(new Rectangle (0, y, maxW, myHeight))){
			return true;
		}
		return false;
	}
	#endregion
}
