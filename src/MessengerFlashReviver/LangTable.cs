/*
 * Looks up user-interface text by key in one of eight in-memory tables, each holding the same 20
 * keys in one language. Start records the chosen locale and fills every table once. GS then picks
 * a table from the current locale and returns its entry, falling back to English for codes it does
 * not know. The tables are built on the first fill and never cleared, so changing Locale later
 * only changes which table GS reads.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace MessengerFlashReviver
{
    /// <summary>
    /// Static-only holder: all state lives in static fields shared by every caller, so one locale
    /// applies to the whole process.
    /// </summary>
    class LangTable
    {
        /// <summary>
        /// Three-letter ISO 639 code, compared case-sensitively in GS, so "ENG" or "de" both fall
        /// to the English default branch. Setting this field directly skips Fill, so a process that
        /// never calls Start has empty tables.
        /// </summary>
        public static string Locale = "eng";
        /// <summary>
        /// Returns the text for requesttext from the current locale's table. The dictionary indexer
        /// throws KeyNotFoundException for a key that isn't present, and for every key if Fill
        /// hasn't run. English is used only for an unknown locale, never for a key that one
        /// language lacks.
        /// </summary>
        public static string GS(string requesttext)
        {
            // Every lookup writes a trace line, so trace output grows with each label or message
            // requested.
            Trace.TraceInformation("Getting string {0}", requesttext);
            // Each case names one table. A language added to Fill also needs a case here, or its
            // code silently shows English.
            switch (Locale)
            {
                case "eng":
                    {
                        return en_lang[requesttext];
                    }
                case "spa":
                    {
                        return es_lang[requesttext];
                    }
                case "fra":
                    {
                        return fr_lang[requesttext];
                    }
                case "por":
                    {
                        return pt_lang[requesttext];
                    }
                case "hun":
                    {
                        return hu_lang[requesttext];
                    }
                case "ell":
                    {
                        return el_lang[requesttext];
                    }
                case "rus":
                    {
                        return ru_lang[requesttext];
                    }
                case "nld":
                    {
                        return nl_lang[requesttext];
                    }
                // Any unrecognised code lands here, and so does a null Locale, since a null string
                // matches no case; for example Locale "deu" returns en_lang["BTN_HELP"], which is
                // "&Help".
                default:
                    {
                        return en_lang[requesttext];
                    }
            }
        }

        /// <summary>
        /// One dictionary per supported language, all keyed by the same identifiers. The default
        /// comparer matches keys only with exact case, so "btn_help" is not found.
        /// </summary>
        private static Dictionary<string, string> en_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> es_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> fr_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> pt_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> hu_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> el_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> ru_lang = new Dictionary<string, string>();
        private static Dictionary<string, string> nl_lang = new Dictionary<string, string>();

        /// <summary>
        /// Must run before GS is relied on: it sets Locale, then fills the tables. Calling it again
        /// with another code switches the language without rebuilding anything, because Fill does
        /// nothing once the tables hold entries.
        /// </summary>
        public static void Start(string locale)
        {
            Trace.TraceInformation("Starting locale system for {0}", locale);
            Locale = locale;
            // Fills all eight tables whatever locale was chosen, so a later change of Locale needs
            // no further fill.
            Fill();
        }

        /// <summary>
        /// Adds each key to all eight dictionaries in one pass. Entries are grouped by key, with
        /// one line per language in a fixed order: en, es, fr, pt, hu, el, ru, nl.
        /// </summary>
        private static void Fill()
        {
            Trace.TraceInformation("Filling locale table");
            // Guards against a second Start, because Dictionary.Add throws ArgumentException on a
            // duplicate key and a refill would fail on the first entry. Only en_lang is checked,
            // since all eight tables are filled together inside this block.
            if (en_lang.Count == 0)
            {
                // Each new key must be added to all eight tables. If a language lacks the key, GS
                // throws for that key while that locale is active.
                en_lang.Add("LBL_INSTR", @"This application installs a portable version of Flash and modifies Messenger to use it.");
                es_lang.Add("LBL_INSTR", @"Esta aplicación instala una versión portátil de Flash y modifica Messenger para usarla.");
                fr_lang.Add("LBL_INSTR", @"Cette application installe une version portable de Flash et modifie Messenger pour l’utiliser.");
                pt_lang.Add("LBL_INSTR", @"Este aplicativo instala uma versão portátil do Flash e modifica o Messenger para usá-lo.");
                hu_lang.Add("LBL_INSTR", @"Ez az alkalmazás telepíti a Flash egy külön verzióját, és módosítja a Messenger.");
                el_lang.Add("LBL_INSTR", @"Αυτή η εφαρμογή εγκαθιστά μια φορητή έκδοση του Flash και τροποποιεί το Messenger για να το χρησιμοποιήσει.");
                ru_lang.Add("LBL_INSTR", @"Это приложение устанавливает портативную версию Flash и изменяет Messenger, чтобы использовать его.");
                nl_lang.Add("LBL_INSTR", @"Deze toepassing installeert een draagbare versie van Flash en wijzigt Messenger om deze te gebruiken.");

                // Label text, with the trailing colon already included in each translation.
                en_lang.Add("LBL_LOCATION", @"Messenger location:");
                es_lang.Add("LBL_LOCATION", @"Ubicación de Messenger:");
                fr_lang.Add("LBL_LOCATION", @"Emplacement de Messenger:");
                pt_lang.Add("LBL_LOCATION", @"Localização do Messenger:");
                hu_lang.Add("LBL_LOCATION", "A Messenger helye:");
                el_lang.Add("LBL_LOCATION", @"Τοποθεσία του Messenger:");
                ru_lang.Add("LBL_LOCATION", @"Местонахождение Messenger:");
                nl_lang.Add("LBL_LOCATION", @"Locatie van Messenger:");

                // Button captions carry one & before a letter in every language, but the letter
                // differs per translation (Hungarian puts it before the a in "T&allózás"), so it
                // has to be checked per language when entries change.
                en_lang.Add("BTN_BROWSE", @"&Browse...");
                es_lang.Add("BTN_BROWSE", @"&Examinar...");
                fr_lang.Add("BTN_BROWSE", @"&Parcourir...");
                pt_lang.Add("BTN_BROWSE", @"&Procurar...");
                hu_lang.Add("BTN_BROWSE", @"T&allózás...");
                el_lang.Add("BTN_BROWSE", @"&Αναζήτηση");
                ru_lang.Add("BTN_BROWSE", @"Об&зор...");
                nl_lang.Add("BTN_BROWSE", @"&Bladeren...");

                // "&Start" is spelled the same in English and Dutch, but both tables still need
                // their own entry.
                en_lang.Add("BTN_START", @"&Start");
                es_lang.Add("BTN_START", @"&Inicio");
                fr_lang.Add("BTN_START", @"&Démarrer");
                pt_lang.Add("BTN_START", @"&Iniciar");
                hu_lang.Add("BTN_START", @"&Elkezd");
                el_lang.Add("BTN_START", @"&έναρξη");
                ru_lang.Add("BTN_START", @"&Пуск");
                nl_lang.Add("BTN_START", @"&Start");

                // Only the English text matches the key's wording; the other languages use their
                // word for options. Search for these entries by key, not by English text.
                en_lang.Add("BTN_ADVANCED", @"Ad&vanced");
                es_lang.Add("BTN_ADVANCED", @"&Opciones");
                fr_lang.Add("BTN_ADVANCED", @"&Options");
                pt_lang.Add("BTN_ADVANCED", @"&Opções");
                hu_lang.Add("BTN_ADVANCED", @"&Beállítások");
                el_lang.Add("BTN_ADVANCED", @"Επιλ&ογές");
                ru_lang.Add("BTN_ADVANCED", @"П&араметры");
                nl_lang.Add("BTN_ADVANCED", @"&Opties");

                en_lang.Add("BTN_HELP", @"&Help");
                es_lang.Add("BTN_HELP", @"&Ayuda");
                fr_lang.Add("BTN_HELP", @"&Aide");
                pt_lang.Add("BTN_HELP", @"&Ajuda");
                hu_lang.Add("BTN_HELP", @"Sú&gó");
                el_lang.Add("BTN_HELP", @"Β&οήθεια");
                ru_lang.Add("BTN_HELP", @"&Справка");
                nl_lang.Add("BTN_HELP", @"&Help");

                // Menu texts from here through MNU_LANGUAGE carry no & marker, unlike the BTN_
                // entries.
                en_lang.Add("MNU_RESTART", @"Restart Messenger after reviving");
                es_lang.Add("MNU_RESTART", @"Inicie Messenger después de revivir");
                fr_lang.Add("MNU_RESTART", @"Démarrer Messenger une fois terminé");
                pt_lang.Add("MNU_RESTART", @"Iniciar o Messenger depois de reviver");
                hu_lang.Add("MNU_RESTART", @"Indítsa el a Messenger a folyamat befejezése után");
                el_lang.Add("MNU_RESTART", @"Εκκίνηση του Messenger μετά την ολοκλήρωση της διαδικασίας");
                ru_lang.Add("MNU_RESTART", @"Запустите Messenger после завершения процесса");
                nl_lang.Add("MNU_RESTART", @"Messenger starten nadat het is voltooid");

                en_lang.Add("MNU_BACKUPFILE", @"Backup file before reviving");
                es_lang.Add("MNU_BACKUPFILE", @"Hacer un archivo de copia de seguridad");
                fr_lang.Add("MNU_BACKUPFILE", @"Faire un fichier de sauvegarde");
                pt_lang.Add("MNU_BACKUPFILE", @"Faça um arquivo de backup");
                hu_lang.Add("MNU_BACKUPFILE", @"Biztonságimásolat-fájl készítése");
                el_lang.Add("MNU_BACKUPFILE", @"Δημιουργία αρχείου αντιγράφου ασφαλείας");
                ru_lang.Add("MNU_BACKUPFILE", @"Сделать резервный файл");
                nl_lang.Add("MNU_BACKUPFILE", @"Een back-upbestand maken");

                en_lang.Add("MNU_SHOWLOG", @"Show log files");
                es_lang.Add("MNU_SHOWLOG", @"Mostrar archivos de registro");
                fr_lang.Add("MNU_SHOWLOG", @"Afficher les fichiers journaux");
                pt_lang.Add("MNU_SHOWLOG", @"Mostrar arquivos de log");
                hu_lang.Add("MNU_SHOWLOG", @"Naplófájlok megjelenítése");
                el_lang.Add("MNU_SHOWLOG", @"Εμφάνιση αρχείων καταγραφής");
                ru_lang.Add("MNU_SHOWLOG", @"Показать файлы журнала");
                nl_lang.Add("MNU_SHOWLOG", @"Logboekbestanden weergeven");

                // Spanish and Portuguese share the word "Idioma", but each table stores its own
                // copy.
                en_lang.Add("MNU_LANGUAGE", @"Language");
                es_lang.Add("MNU_LANGUAGE", @"Idioma");
                fr_lang.Add("MNU_LANGUAGE", @"Langue");
                pt_lang.Add("MNU_LANGUAGE", @"Idioma");
                hu_lang.Add("MNU_LANGUAGE", @"Nyelv");
                el_lang.Add("MNU_LANGUAGE", @"Γλώσσα");
                ru_lang.Add("MNU_LANGUAGE", @"Язык");
                nl_lang.Add("MNU_LANGUAGE", @"Taal");

                // INFO_ messages are plain single sentences that don't include
                // MsgrFlashCore.appName.
                en_lang.Add("INFO_FILEALREADYPATCHED", @"This file has already been revived.");
                es_lang.Add("INFO_FILEALREADYPATCHED", @"Este archivo ya ha sido revivido.");
                fr_lang.Add("INFO_FILEALREADYPATCHED", @"Ce fichier a déjà été mis à jour.");
                pt_lang.Add("INFO_FILEALREADYPATCHED", @"Este arquivo já foi revivido.");
                hu_lang.Add("INFO_FILEALREADYPATCHED", @"Ezt a fájlt már felújítottuk.");
                el_lang.Add("INFO_FILEALREADYPATCHED", @"Αυτό το αρχείο έχει ήδη αναβιώσει.");
                ru_lang.Add("INFO_FILEALREADYPATCHED", @"Этот файл уже обновлен.");
                nl_lang.Add("INFO_FILEALREADYPATCHED", @"Dit bestand is al nieuw leven ingeblazen.");

                en_lang.Add("INFO_NOFLASHDETECTED", @"This file does not contain any Flash references to revive.");
                es_lang.Add("INFO_NOFLASHDETECTED", @"Este archivo no contiene ninguna información Flash para revivir.");
                fr_lang.Add("INFO_NOFLASHDETECTED", @"Ce fichier ne contient aucune information Flash à modifier.");
                pt_lang.Add("INFO_NOFLASHDETECTED", @"Este arquivo não contém nenhuma informação Flash para reviver.");
                hu_lang.Add("INFO_NOFLASHDETECTED", @"Ez a fájl nem tartalmaz frissítendő Flash-információkat.");
                el_lang.Add("INFO_NOFLASHDETECTED", @"Αυτό το αρχείο δεν περιέχει πληροφορίες Flash για αναβίωση.");
                ru_lang.Add("INFO_NOFLASHDETECTED", @"Этот файл не содержит информации Flash, которую можно изменить.");
                nl_lang.Add("INFO_NOFLASHDETECTED", @"Dit bestand bevat geen Flash-informatie die kan worden gewijzigd.");

                // Multi-line messages use verbatim literals that run across source lines. The
                // source line breaks, including the empty line, become part of the string, so
                // reformatting or re-indenting these lines changes the displayed text.
                // MsgrFlashCore.appName is read when Fill runs and joined into the stored string,
                // so a later change to that field is not reflected.
                en_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" was unable to backup the file before reviving.

Do you want to continue?");
                es_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" no pudo hacer una copia de seguridad del archivo antes de revivir.

¿Quieres continuar?");
                fr_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" n’a pas été en mesure de sauvegarder le fichier avant de mettre à jour.

Voulez-vous continuer?");
                pt_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" não pôde fazer backup do arquivo antes de reviver.

Você quer continuar?");
                hu_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" nem tudta biztonsági másolatot készíteni a fájlról a frissítés előtt.

Folytatja?");
                // Greek, and in some entries Portuguese and Hungarian, put a literal article
                // before the name ("Το ", "O ", "Az "), so the name is not always at the start of
                // the message.
                el_lang.Add("QUESTION_COULDNTBACKUP", @"Το " + MsgrFlashCore.appName + @" δεν ήταν δυνατό να δημιουργήσει αντίγραφο ασφαλείας του αρχείου πριν από την ενημέρωση.

Θέλετε να συνεχίσετε;");
                ru_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" не смогла резервное копирование файла.

Вы хотите продолжить?");
                nl_lang.Add("QUESTION_COULDNTBACKUP", MsgrFlashCore.appName + @" kon geen back-up maken van het bestand voordat het wordt bijgewerkt.

 Wilt u doorgaan?");

                // Every language keeps the same shape: a statement, a blank line, then a yes/no
                // question.
                en_lang.Add("QUESTION_RESTARTWINDOWS", MsgrFlashCore.appName + @" needs to restart Windows to complete changes.

Do you want to restart now?");
                es_lang.Add("QUESTION_RESTARTWINDOWS", MsgrFlashCore.appName + @" necesita reiniciar Windows para completar los cambios.

¿Desea reiniciar ahora?");
                fr_lang.Add("QUESTION_RESTARTWINDOWS", MsgrFlashCore.appName + @" doit redémarrer Windows pour compléter les modifications.

Voulez-vous redémarrer maintenant?");
                pt_lang.Add("QUESTION_RESTARTWINDOWS", @"O " + MsgrFlashCore.appName + @" precisa reiniciar o Windows para concluir as alterações.

Você quer recomeçar agora?");
                hu_lang.Add("QUESTION_RESTARTWINDOWS", @"Az " + MsgrFlashCore.appName + @" programnak újra kell indítania a Windows rendszert a módosítások befejezéséhez.

Újraindítja most?");
                el_lang.Add("QUESTION_RESTARTWINDOWS", @"Το " + MsgrFlashCore.appName + @" πρέπει να επανεκκινήσει τα Windows για να ολοκληρώσει τις αλλαγές.

Θέλετε να κάνετε επανεκκίνηση τώρα;");
                ru_lang.Add("QUESTION_RESTARTWINDOWS", MsgrFlashCore.appName + @" необходимо перезапустить Windows, чтобы завершить изменения.

Вы хотите перезапустить сейчас?");
                nl_lang.Add("QUESTION_RESTARTWINDOWS", MsgrFlashCore.appName + @" moet Windows opnieuw opstarten om wijzigingen te voltooien.

Wil je dit nu doen?");

                // This entry and the next two end by referring the user to the log file for
                // details.
                en_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" was not able to revive the Messenger file.

Check the log file for details.");
                es_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" no pudo revivir el archivo de Messenger.

Compruebe el archivo de registro para obtener más información.");
                fr_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" n’a pas été en mesure de mettre à jour le fichier Messenger.

Vérifiez le fichier journal pour plus de détails.");
                pt_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" não foi capaz de reviver o arquivo Messenger.

Verifique o arquivo de registro para obter detalhes.");
                hu_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" nem tudta újraéleszteni a Messenger fájlt.

Ellenőrizze a naplófájlt a részletekért.");
                el_lang.Add("ERR_UNABLE_TO_PATCH", @"Το " + MsgrFlashCore.appName + @" δεν ήταν δυνατό να αναβιώσει το αρχείο messenger.

Ελέγξτε το αρχείο καταγραφής για λεπτομέρειες.");
                ru_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" не смог оживить файл Messenger.

Проверьте файл журнала для получения подробной информации.");
                nl_lang.Add("ERR_UNABLE_TO_PATCH", MsgrFlashCore.appName + @" kon het Messenger-bestand niet nieuw leven inblazen.

Controleer het logbestand voor meer informatie.");

                // Same structure as ERR_UNABLE_TO_PATCH; only the middle sentence differs per
                // language.
                en_lang.Add("ERR_UNABLE_TO_REGISTRY", MsgrFlashCore.appName + @" could not write a new registry key for Flash.

Check the log file for details.");
                es_lang.Add("ERR_UNABLE_TO_REGISTRY", MsgrFlashCore.appName + @" no pudo escribir una nueva clave de registro para Flash.

Compruebe el archivo de registro para obtener más información.");
                fr_lang.Add("ERR_UNABLE_TO_REGISTRY", MsgrFlashCore.appName + @" ne pouvait pas écrire une nouvelle clé de registre pour Flash.

Vérifiez le fichier journal pour plus de détails.");
                pt_lang.Add("ERR_UNABLE_TO_REGISTRY", @"O " + MsgrFlashCore.appName + @" não pôde gravar uma nova chave de registro para o Flash.

Verá o arquivo de registro para obter detalhes.");
                hu_lang.Add("ERR_UNABLE_TO_REGISTRY", @"Az " + MsgrFlashCore.appName + @" nem tudott új rendszerleíró kulcsot írni a Flash.

Ellenőrizze a naplófájlt a részletekért.");
                el_lang.Add("ERR_UNABLE_TO_REGISTRY", @"Το " + MsgrFlashCore.appName + @" δεν ήταν δυνατό να γράψει ένα νέο κλειδί μητρώου για το Flash.

Ελέξτε το αρχείο καταγραφής για λεπτομέρειες.");
                ru_lang.Add("ERR_UNABLE_TO_REGISTRY", MsgrFlashCore.appName + @" не смогла написать новый ключ реестра для Flash.

Проверьте файл журнала для получения подробной информации.");
                nl_lang.Add("ERR_UNABLE_TO_REGISTRY", MsgrFlashCore.appName + @" kan geen nieuwe registersleutel voor Flash schrijven.

Controleer het logboekbestand voor meer informatie.");

                en_lang.Add("ERR_UNABLE_TO_CPYFLASH", MsgrFlashCore.appName + @" was not able to copy the flash library.

Check the log file for details.");
                es_lang.Add("ERR_UNABLE_TO_CPYFLASH", MsgrFlashCore.appName + @" no pudo copiar el archivo flash.

Compruebe el archivo de registro para obtener más información.");
                fr_lang.Add("ERR_UNABLE_TO_CPYFLASH", MsgrFlashCore.appName + @" n’a pas été en mesure de copier le fichier flash.

Vérifiez le fichier journal pour plus de détails.");
                pt_lang.Add("ERR_UNABLE_TO_CPYFLASH", @"O " + MsgrFlashCore.appName + @" não foi capaz de copiar o arquivo flash.

Verifique o arquivo de registro para obter detalhes.");
                hu_lang.Add("ERR_UNABLE_TO_CPYFLASH", @"Az " + MsgrFlashCore.appName + @" nem tudta másolni a flash fájlt.

Ellenőrizze a naplófájlt a részletekért.");
                el_lang.Add("ERR_UNABLE_TO_CPYFLASH", @"Το " + MsgrFlashCore.appName + @" δεν ήταν δυνατό να αντιγράψει το αρχείο flash.

Ελέγξτε το αρχείο καταγραφής για λεπτομέρειες.");
                ru_lang.Add("ERR_UNABLE_TO_CPYFLASH", MsgrFlashCore.appName + @" не смогла скопировать флэш-файл.

Проверьте файл журнала для получения подробной информации.");
                nl_lang.Add("ERR_UNABLE_TO_CPYFLASH", MsgrFlashCore.appName + @" kon het flashbestand niet kopiëren.

Controleer het logbestand voor meer informatie.");

                // Unlike the three entries above, this one asks for a Windows restart instead of
                // pointing to the log.
                en_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", MsgrFlashCore.appName + @" was unable to make changes to the Messenger files.

Please restart Windows and try again.");
                es_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", MsgrFlashCore.appName + @" no pudo realizar cambios en los archivos de Messenger.

Reinicie Windows e inténtelo de nuevo.");
                fr_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", MsgrFlashCore.appName + @" n’a pas été en mesure d’apporter des modifications aux fichiers Messenger.

S’il vous plaît redémarrer Windows et essayer à nouveau.");  
                pt_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", @"O " + MsgrFlashCore.appName + @" não conseguiu fazer alterações nos arquivos do Messenger.

Por favor, reinicie o Windows e tente novamente.");
                hu_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", @"Az " + MsgrFlashCore.appName + @" nem tudta módosítani a Messenger-fájlokat.

Indítsa újra a Windows rendszert, majd próbálkozzon újra.");
                el_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", @"Το " + MsgrFlashCore.appName + @" δεν ήταν δυνατό να κάνει αλλαγές στα αρχεία του Messenger.

Επανεκκινήστε τα Windows και προσπαθήστε ξανά.");
                ru_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", MsgrFlashCore.appName + @" не смогла внести изменения в файлы Messenger.

Пожалуйста, перезапустите Windows и повторите попытку.");
                nl_lang.Add("ERR_UNABLE_TO_MOVEFILEEX", MsgrFlashCore.appName + @" kan geen wijzigingen aanbrengen in de Messenger-bestanden.

Start Windows opnieuw op en probeer het opnieuw.");

                // The last two keys are single-line and name no application, like the INFO_
                // entries.
                en_lang.Add("ERR_FILE_NOT_EXIST", @"The selected file does not exist.");
                es_lang.Add("ERR_FILE_NOT_EXIST", @"El archivo seleccionado no existe.");
                fr_lang.Add("ERR_FILE_NOT_EXIST", @"Le fichier sélectionné n’existe pas.");
                pt_lang.Add("ERR_FILE_NOT_EXIST", @"O arquivo selecionado não existe.");
                hu_lang.Add("ERR_FILE_NOT_EXIST", @"A kijelölt fájl nem létezik.");
                el_lang.Add("ERR_FILE_NOT_EXIST", @"Το επιλεγμένο αρχείο δεν υπάρχει.");
                ru_lang.Add("ERR_FILE_NOT_EXIST", @"Выбранный файл не существует.");
                nl_lang.Add("ERR_FILE_NOT_EXIST", @"Het geselecteerde bestand bestaat niet.");

                // Last key inside the Count guard. Any Add placed after this block's closing brace
                // would run on every Fill and throw on the second call.
                en_lang.Add("ERR_FILE_NO_READ", @"The selected file cannot be accessed.");
                es_lang.Add("ERR_FILE_NO_READ", @"No se puede acceder al archivo seleccionado.");
                fr_lang.Add("ERR_FILE_NO_READ", @"Le fichier sélectionné n’est pas accessible.");
                pt_lang.Add("ERR_FILE_NO_READ", @"O arquivo selecionado não pode ser acessado.");
                hu_lang.Add("ERR_FILE_NO_READ", @"A kijelölt fájl nem érhető el.");
                el_lang.Add("ERR_FILE_NO_READ", @"Δεν είναι δυνατή η πρόσβαση στο επιλεγμένο αρχείο.");
                ru_lang.Add("ERR_FILE_NO_READ", @"Выбранный файл не может быть доступирован.");
                nl_lang.Add("ERR_FILE_NO_READ", @"Het geselecteerde bestand is niet toegankelijk.");
            }
        }
    }
}
