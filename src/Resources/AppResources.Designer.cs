namespace myTasks.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il proprio file ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AppResources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("myTasks.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Info.
        /// </summary>
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attività in corso.
        /// </summary>
        public static string ActiveTasks {
            get {
                return ResourceManager.GetString("ActiveTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Autore.
        /// </summary>
        public static string Author {
            get {
                return ResourceManager.GetString("Author", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Acquista.
        /// </summary>
        public static string Buy {
            get {
                return ResourceManager.GetString("Buy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Compra versione completa.
        /// </summary>
        public static string BuyFullVersion {
            get {
                return ResourceManager.GetString("BuyFullVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Compra la versione completa.
        /// </summary>
        public static string BuyTitle {
            get {
                return ResourceManager.GetString("BuyTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Modifica la dimensione del riquadimento principale a seconda della priorità.
        /// </summary>
        public static string ChangeSizeWithPrioriy {
            get {
                return ResourceManager.GetString("ChangeSizeWithPrioriy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colori.
        /// </summary>
        public static string Colors {
            get {
                return ResourceManager.GetString("Colors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Completato.
        /// </summary>
        public static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sei sicuro di voler reimpostare tutti i dati?.
        /// </summary>
        public static string ConfirmMessage {
            get {
                return ResourceManager.GetString("ConfirmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Crea riquadro.
        /// </summary>
        public static string CreateTile {
            get {
                return ResourceManager.GetString("CreateTile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colore corrente.
        /// </summary>
        public static string CurrentColor {
            get {
                return ResourceManager.GetString("CurrentColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Predefinito.
        /// </summary>
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a elimina.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Elimina tutte le attività.
        /// </summary>
        public static string DeleteAll {
            get {
                return ResourceManager.GetString("DeleteAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vuoi eliminare l&apos;attività selezionata?.
        /// </summary>
        public static string DeleteTaskConfirm {
            get {
                return ResourceManager.GetString("DeleteTaskConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Descrizione.
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attività completate.
        /// </summary>
        public static string DoneTasks {
            get {
                return ResourceManager.GetString("DoneTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scarica.
        /// </summary>
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scadenza.
        /// </summary>
        public static string DueDate {
            get {
                return ResourceManager.GetString("DueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a modifica.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Prova come myTasks elimina o aggiunge una nuova attività nella visualizzazione delle attività completate, comprese quelle di altre app. Applica una dimensione del riquadro principale differente a seconda della priorità.
        /// </summary>
        public static string FakeTask1 {
            get {
                return ResourceManager.GetString("FakeTask1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Prova a segnarne una come completa.
        /// </summary>
        public static string FakeTask2 {
            get {
                return ResourceManager.GetString("FakeTask2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Organizza le tue faccende quotidiane creando nuovi riquadri attivi.
        /// </summary>
        public static string FakeTask3 {
            get {
                return ResourceManager.GetString("FakeTask3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vedi la registrazione delle attività completate.
        /// </summary>
        public static string FakeTask4 {
            get {
                return ResourceManager.GetString("FakeTask4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungi attività con priorità.
        /// </summary>
        public static string FakeTask5 {
            get {
                return ResourceManager.GetString("FakeTask5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Opzione riquadro con tema colore.
        /// </summary>
        public static string FakeTask6 {
            get {
                return ResourceManager.GetString("FakeTask6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Prova a fare {0} come data di scadenza.
        /// </summary>
        public static string FakeTask7 {
            get {
                return ResourceManager.GetString("FakeTask7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Prova a aggiungere di nuovo la stessa attività.
        /// </summary>
        public static string FakeTask8 {
            get {
                return ResourceManager.GetString("FakeTask8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Carattere.
        /// </summary>
        public static string Fonts {
            get {
                return ResourceManager.GetString("Fonts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nascondi attività completate.
        /// </summary>
        public static string HideCompletedTasks {
            get {
                return ResourceManager.GetString("HideCompletedTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alta.
        /// </summary>
        public static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ora.
        /// </summary>
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Riquadri attivi.
        /// </summary>
        public static string LiveTiles {
            get {
                return ResourceManager.GetString("LiveTiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bassa.
        /// </summary>
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mostra priorità sul riquadro principale.
        /// </summary>
        public static string MainTilePriority {
            get {
                return ResourceManager.GetString("MainTilePriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utilizza i colori del tema corrente su Tilte principale.
        /// </summary>
        public static string MainTileThemeColor {
            get {
                return ResourceManager.GetString("MainTileThemeColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Media.
        /// </summary>
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attività illimitate
        ///Colori illimitati
        ///Carattere differente sui riquadri attivi
        ///Mostra priorità attività sul riquadro principale
        ///Imposta la data di scadenza con il giorno della settimana
        ///-----------------
        ///Ritenta il tuo acquisto. Hai superato il limite delle attività.
        ///È possibile aggiungere un riquadro con le attività, anche se myTasks è in versione prova..
        /// </summary>
        public static string MessageTrial {
            get {
                return ResourceManager.GetString("MessageTrial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ritenta il tuo acquisto. Hai superato il limite delle attività.
        ///Al momento possono essere aggiunte/modificate al massimo #MAX_TRIAL attività..
        /// </summary>
        public static string MessageTrial1 {
            get {
                return ResourceManager.GetString("MessageTrial1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a È possibile aggiungere un riquadro con le attività, anche se myTasks è in versione prova..
        /// </summary>
        public static string MessageTrial2 {
            get {
                return ResourceManager.GetString("MessageTrial2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Prova a segnare alcune attività come completate..
        /// </summary>
        public static string MessageTrial3 {
            get {
                return ResourceManager.GetString("MessageTrial3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Più app.
        /// </summary>
        public static string MoreApps {
            get {
                return ResourceManager.GetString("MoreApps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a myMoney Book ti consente di tenere il controllo del tuo conto annotando i tuoi movimenti bancari ed esaminando schede dettagliate del tuo livello di spesa e delle categorie.
        /// </summary>
        public static string myMoneyBook1 {
            get {
                return ResourceManager.GetString("myMoneyBook1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - Supporto multi-conto.
        /// </summary>
        public static string myMoneyBook2 {
            get {
                return ResourceManager.GetString("myMoneyBook2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - Statistiche generali sulle spese e le entrate.
        /// </summary>
        public static string myMoneyBook3 {
            get {
                return ResourceManager.GetString("myMoneyBook3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - Suddivisione delle categorie in tipi di conto.
        /// </summary>
        public static string myMoneyBook4 {
            get {
                return ResourceManager.GetString("myMoneyBook4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - Filtraggio per categorie.
        /// </summary>
        public static string myMoneyBook5 {
            get {
                return ResourceManager.GetString("myMoneyBook5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - Integrazione Pivot.
        /// </summary>
        public static string myMoneyBook6 {
            get {
                return ResourceManager.GetString("myMoneyBook6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a - Integrazione Live Tile.
        /// </summary>
        public static string myMoneyBook7 {
            get {
                return ResourceManager.GetString("myMoneyBook7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nuova attività.
        /// </summary>
        public static string NewTask {
            get {
                return ResourceManager.GetString("NewTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a non chiedere più.
        /// </summary>
        public static string NotAskLater {
            get {
                return ResourceManager.GetString("NotAskLater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Opacità.
        /// </summary>
        public static string Opacity {
            get {
                return ResourceManager.GetString("Opacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ordina per priorità.
        /// </summary>
        public static string OrderByPriority {
            get {
                return ResourceManager.GetString("OrderByPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaduto.
        /// </summary>
        public static string Overdue {
            get {
                return ResourceManager.GetString("Overdue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Priorità.
        /// </summary>
        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valuta.
        /// </summary>
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Valuta questa applicazione.
        /// </summary>
        public static string RateApp {
            get {
                return ResourceManager.GetString("RateApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiorna.
        /// </summary>
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Promemoria.
        /// </summary>
        public static string Reminder {
            get {
                return ResourceManager.GetString("Reminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile creare un promemoria per una data scaduta.
        /// </summary>
        public static string ReminderError {
            get {
                return ResourceManager.GetString("ReminderError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reimposta.
        /// </summary>
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reimposta i colori.
        /// </summary>
        public static string ResetColors {
            get {
                return ResourceManager.GetString("ResetColors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reimposta tutti i dati.
        /// </summary>
        public static string ResetData {
            get {
                return ResourceManager.GetString("ResetData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reimposta i caratteri.
        /// </summary>
        public static string ResetFonts {
            get {
                return ResourceManager.GetString("ResetFonts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a salva.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona colore.
        /// </summary>
        public static string SelectColor {
            get {
                return ResourceManager.GetString("SelectColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impostazioni.
        /// </summary>
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Questa è una funzionalità nuova che richiede una registrazione per aiutarci a migliorare l&apos;applicazione per il futuro. Si prega di perdonarci per questa funzione del pop-up, ma apprezzeremmo la vostra cooperazione.
        /// </summary>
        public static string SpotMessage {
            get {
                return ResourceManager.GetString("SpotMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Supporto.
        /// </summary>
        public static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attività.
        /// </summary>
        public static string Task {
            get {
                return ResourceManager.GetString("Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Questa è una versione di prova di myTasks. Quando aggiungi o modifichi {0} attività, comparirà un popup che ti informerà di cosa puoi ottenere acquistando la versione completa di myTasks (ad € {1}). Attività illimitate, colori illimitati, ecc ...
        ///Quando hai completato tutte le piccole faccende, basta che aggiorni il tuo riquadro principale e avrai il tuo programma settimanale..
        /// </summary>
        public static string ThanksTo {
            get {
                return ResourceManager.GetString("ThanksTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colori del tema.
        /// </summary>
        public static string ThemeColor {
            get {
                return ResourceManager.GetString("ThemeColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nasconde tutte le attività completate.
        /// </summary>
        public static string TooltipHideCompletedTasks {
            get {
                return ResourceManager.GetString("TooltipHideCompletedTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Versione.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
