/* Small working stand-in for the DevExpress client-side API, written from the client calls this
   repository emits (Show/Hide, SetText/SetValue/SetDate/SetEnabled/SetIsValid, PerformCallback,
   ASPxClientEdit.ValidateGroup/ClearGroup, grid RowDblClick with e.visibleIndex, custom buttons,
   ConfirmCurrentSelection/HideDropDown, upload and tab events). It is not the maker's code. Every
   stand-in control registers one object under its ClientID (and ClientInstanceName); ClientSideEvents
   handlers are called with (s, e); server work is done by postbacks. */
(function () {
    if (window.dxShim) return;
    var S = window.dxShim = { objects: {}, edits: [] };

    function el(id) { return document.getElementById(id); }
    function postBack(uid, arg) { if (window.__doPostBack) window.__doPostBack(uid, arg || ''); }
    function fullPostBack(uid, arg) {
        var form = document.forms[0];
        if (!form) return;
        var t = form.__EVENTTARGET, a = form.__EVENTARGUMENT;
        if (t && a) { t.value = uid; a.value = arg || ''; form.submit(); } else postBack(uid, arg);
    }
    function pad(n) { return (n < 10 ? '0' : '') + n; }
    function formatDate(d, fmt) {
        if (!d) return '';
        fmt = fmt || 'dd/MM/yyyy';
        return fmt.replace('yyyy', d.getFullYear()).replace('MM', pad(d.getMonth() + 1)).replace('dd', pad(d.getDate()))
                  .replace('M', d.getMonth() + 1).replace('d', d.getDate());
    }
    function parseDate(text, fmt) {
        if (!text) return null;
        fmt = (fmt || 'dd/MM/yyyy').toLowerCase();
        var parts = text.split(/[^0-9]/), order = fmt.split(/[^a-z]+/), y, m, d;
        for (var i = 0; i < order.length && i < parts.length; i++) {
            if (order[i].charAt(0) == 'y') y = +parts[i]; else if (order[i].charAt(0) == 'm') m = +parts[i]; else if (order[i].charAt(0) == 'd') d = +parts[i];
        }
        if (!y || !m || !d) return null;
        return new Date(y, m - 1, d);
    }

    /* Calls a ClientSideEvents handler: each is a function returning the handler (a function or a
       global function's name), so scripts loaded later are found. */
    S.raise = function (id, name, e) {
        var o = typeof id === 'string' ? S.objects[id] : id;
        e = e || {};
        if (!o || !o.events || !o.events[name]) return e;
        var h;
        try { h = o.events[name](); } catch (ex) { h = null; }
        if (typeof h === 'string') h = window[h];
        if (typeof h === 'function') h(o, e);
        return e;
    };

    function Control(cfg, events) {
        this.cfg = cfg;
        this.events = events || {};
        this.name = cfg.name || cfg.id;
        this.uniqueID = cfg.uid;
    }
    Control.prototype = {
        GetMainElement: function () { return el(this.cfg.id); },
        GetInputElement: function () { return el(this.cfg.id + '_I') || this.GetMainElement(); },
        SetVisible: function (v) { var m = this.GetMainElement(); if (m) m.style.display = v ? '' : 'none'; },
        GetVisible: function () { var m = this.GetMainElement(); return !!m && m.style.display != 'none'; },
        SetClientVisible: function (v) { this.SetVisible(v); },
        GetClientVisible: function () { return this.GetVisible(); },
        SetEnabled: function (v) {
            this.cfg.enabled = !!v;
            var m = this.GetMainElement(); if (!m) return;
            var inputs = m.querySelectorAll ? m.querySelectorAll('input,select,textarea,button') : [];
            for (var i = 0; i < inputs.length; i++) if (inputs[i].type != 'hidden') inputs[i].disabled = !v;
            if (m.tagName == 'BUTTON' || m.tagName == 'INPUT') m.disabled = !v;
        },
        GetEnabled: function () { return this.cfg.enabled !== false; },
        Focus: function () { var i = this.GetInputElement(); if (i && i.focus) i.focus(); },
        SetFocus: function () { this.Focus(); },
        PerformCallback: function (p) { postBack(this.uniqueID, 'CB|' + (p == null ? '' : p)); },
        Show: function () { this.SetVisible(true); },
        Hide: function () { this.SetVisible(false); }
    };

    /* Editors. */
    function Edit(cfg, events) { Control.call(this, cfg, events); this.isValid = true; }
    Edit.prototype = new Control({});
    Edit.prototype.GetText = function () {
        var i = this.GetInputElement(); if (!i) return '';
        if (i.tagName == 'SELECT') { var o = i.options[i.selectedIndex]; return o && o.value !== '' ? o.text : ''; }
        return i.value;
    };
    Edit.prototype.SetText = function (t) {
        var i = this.GetInputElement(); if (!i) return;
        if (i.tagName == 'SELECT') { for (var k = 0; k < i.options.length; k++) if (i.options[k].text == t) { i.selectedIndex = k; return; } i.selectedIndex = 0; return; }
        i.value = t == null ? '' : t;
    };
    Edit.prototype.GetValue = function () {
        var i = this.GetInputElement(); if (!i) return null;
        if (i.tagName == 'SELECT') { var o = i.options[i.selectedIndex]; return o && o.value !== '' ? o.getAttribute('data-v') : null; }
        return i.value === '' ? null : i.value;
    };
    Edit.prototype.SetValue = function (v) {
        var i = this.GetInputElement(); if (!i) return;
        if (i.tagName == 'SELECT') {
            for (var k = 0; k < i.options.length; k++) if (i.options[k].value !== '' && i.options[k].getAttribute('data-v') == String(v)) { i.selectedIndex = k; return; }
            i.selectedIndex = 0; return;
        }
        if (v instanceof Date) { this.SetDate(v); return; }
        i.value = v == null ? '' : v;
    };
    Edit.prototype.GetDate = function () { return parseDate(this.GetText(), this.cfg.dateFormat); };
    Edit.prototype.SetDate = function (d) { var i = this.GetInputElement(); if (i) i.value = formatDate(d, this.cfg.dateFormat); };
    Edit.prototype.GetNumber = function () { var v = this.GetValue(); return v == null ? null : parseFloat(String(v).replace(',', '.')); };
    Edit.prototype.SetNumber = function (n) { this.SetValue(n); };
    Edit.prototype.GetSelectedIndex = function () { var i = this.GetInputElement(); return i && i.tagName == 'SELECT' ? i.selectedIndex - 1 : -1; };
    Edit.prototype.SetSelectedIndex = function (n) { var i = this.GetInputElement(); if (i && i.tagName == 'SELECT') i.selectedIndex = n + 1; };
    Edit.prototype.Clear = function () { this.SetValue(null); };
    Edit.prototype.GetIsValid = function () { return this.isValid; };
    Edit.prototype.SetIsValid = function (v) {
        this.isValid = !!v;
        var i = this.GetInputElement();
        if (i && this.cfg.invalidColor) i.style.backgroundColor = v ? '' : this.cfg.invalidColor;
        if (i) i.title = v ? '' : (this.cfg.errorText || 'Campo obrigatório.');
    };
    Edit.prototype.SetErrorText = function (t) { this.cfg.errorText = t; };
    Edit.prototype.IsEmpty = function () {
        var v = this.GetValue();
        if (this.cfg.type == 'CheckBox' || this.cfg.type == 'RadioButton') return !this.GetChecked();
        return v == null || String(v).replace(/\s+/g, '') === '';
    };
    Edit.prototype.Validate = function () {
        var ok = true;
        if (this.cfg.required && this.GetEnabled() && this.IsEmpty()) ok = false;
        var e = S.raise(this, 'Validation', { isValid: ok, errorText: '', value: this.GetValue() });
        this.SetIsValid(e.isValid);
        return e.isValid;
    };
    Edit.prototype.GetChecked = function () { var i = this.GetInputElement(); return !!(i && i.checked); };
    Edit.prototype.SetChecked = function (v) {
        var i = this.GetInputElement(); if (i) i.checked = !!v;
        var h = el(this.cfg.id + '_S'); if (h) h.value = v ? 'C' : 'U';
    };
    Edit.prototype.GetSelectedItem = function () {
        var i = this.GetInputElement(); if (!i || i.tagName != 'SELECT') return null;
        var o = i.options[i.selectedIndex]; if (!o || o.value === '') return null;
        return { index: i.selectedIndex - 1, text: o.text, value: o.getAttribute('data-v') };
    };
    Edit.prototype.AdjustControl = function () { };

    S.changed = function (id) {
        var o = S.objects[id]; if (!o) return;
        o.SetIsValid(true);
        var e = { processOnServer: !!o.cfg.autoPostBack };
        S.raise(o, 'TextChanged', e);
        S.raise(o, 'SelectedIndexChanged', e);
        S.raise(o, 'DateChanged', e);
        S.raise(o, 'NumberChanged', e);
        S.raise(o, 'ValueChanged', e);
        if (o.cfg.autoPostBack && e.processOnServer) postBack(o.uniqueID, '');
    };

    S.checkClicked = function (id) {
        var o = S.objects[id]; if (!o) return;
        var checked = o.GetChecked();
        var h = el(id + '_S'); if (h) h.value = checked ? 'C' : 'U';
        if (o.cfg.radioGroup && checked) {
            for (var k in S.objects) {
                var other = S.objects[k];
                if (other !== o && other.cfg.radioGroup == o.cfg.radioGroup) other.SetChecked(false);
            }
        }
        o.SetIsValid(true);
        var e = { processOnServer: !!o.cfg.autoPostBack };
        S.raise(o, 'CheckedChanged', e);
        S.raise(o, 'ValueChanged', e);
        if (o.cfg.autoPostBack && e.processOnServer) postBack(o.uniqueID, '');
    };

    /* Buttons. */
    S.buttonClick = function (id, script) {
        var o = S.objects[id];
        var e = { processOnServer: o ? o.cfg.autoPostBack !== false : true };
        if (o) S.raise(o, 'Click', e);
        if (e.processOnServer && script) {
            if (script.indexOf('javascript:') == 0) script = script.substring(11);
            (new Function(script)).call(el(id));
        }
        return false;
    };

    /* Validation groups. */
    window.ASPxClientEdit = {
        ValidateGroup: function (group, validateInvisible) {
            var ok = true;
            for (var i = 0; i < S.edits.length; i++) {
                var o = S.edits[i];
                if ((o.cfg.group || '') != (group || '')) continue;
                var m = o.GetMainElement();
                if (!m || !document.body.contains(m)) continue;
                if (!validateInvisible && m.offsetParent === null && m.style.position != 'fixed') continue;
                if (!o.Validate()) ok = false;
            }
            return ok;
        },
        ClearGroup: function (group, clearInvisible) {
            for (var i = 0; i < S.edits.length; i++) {
                var o = S.edits[i];
                if ((o.cfg.group || '') != (group || '')) continue;
                if (o.cfg.type == 'CheckBox' || o.cfg.type == 'RadioButton') o.SetChecked(false); else o.SetValue(null);
                o.SetIsValid(true);
            }
            return true;
        },
        AreEditorsValid: function (container, group) { return this.ValidateGroup(group); },
        ValidateEditorsInContainer: function (container, group) { return this.ValidateGroup(group); },
        ValidateEditorsInContainerById: function (id, group) { return this.ValidateGroup(group); }
    };
    window.ASPxClientControl = { GetControlCollection: function () { return { Get: function (n) { return window[n]; } }; } };

    /* Popup. */
    function Popup(cfg, events) { Control.call(this, cfg, events); }
    Popup.prototype = new Control({});
    Popup.prototype.SetShown = function (v) {
        var m = this.GetMainElement(); if (m) m.style.display = v ? 'block' : 'none';
        var bg = el(this.cfg.id + '_MW'); if (bg) bg.style.display = v ? 'block' : 'none';
        var h = el(this.cfg.id + '_VS'); if (h) h.value = v ? '1' : '0';
    };
    Popup.prototype.Show = function () { this.SetShown(true); S.raise(this, 'PopUp', {}); S.raise(this, 'Shown', {}); };
    Popup.prototype.ShowAtElement = function () { this.Show(); };
    Popup.prototype.ShowAtElementByID = function () { this.Show(); };
    Popup.prototype.Hide = function () { this.SetShown(false); S.raise(this, 'CloseUp', {}); };
    Popup.prototype.IsVisible = function () { var m = this.GetMainElement(); return !!m && m.style.display != 'none'; };
    Popup.prototype.GetVisible = Popup.prototype.IsVisible;
    Popup.prototype.SetVisible = function (v) { if (v) this.Show(); else this.Hide(); };
    Popup.prototype.SetHeaderText = function (t) { var m = this.GetMainElement(); var h = m && m.querySelector('.dxpcHeader span'); if (h) h.textContent = t; };
    Popup.prototype.GetHeaderText = function () { var m = this.GetMainElement(); var h = m && m.querySelector('.dxpcHeader span'); return h ? h.textContent : ''; };
    Popup.prototype.UpdatePosition = function () { };
    S.popupClose = function (id) {
        var o = S.objects[id]; if (!o) return;
        var e = S.raise(o, 'CloseButtonClick', { cancel: false });
        if (!e.cancel) o.Hide();
    };

    /* Grid. */
    function Grid(cfg, events) { Control.call(this, cfg, events); }
    Grid.prototype = new Control({});
    Grid.prototype.GetFocusedRowIndex = function () { var f = el(this.cfg.id + '_F'); return f ? +f.value : -1; };
    Grid.prototype.SetFocusedRowIndex = function (vi) {
        var f = el(this.cfg.id + '_F'); if (f) f.value = vi;
        var m = this.GetMainElement(); if (!m) return;
        var rows = m.querySelectorAll('tr[data-vi]');
        for (var i = 0; i < rows.length; i++) {
            var on = +rows[i].getAttribute('data-vi') == vi;
            if (on) rows[i].style.backgroundColor = '#C7D9F1'; else if (rows[i].className.indexOf('dxgvFocusedRow') >= 0 || rows[i].getAttribute('data-f')) rows[i].style.backgroundColor = '';
            if (on) rows[i].setAttribute('data-f', '1');
        }
    };
    Grid.prototype.SelectionBox = function (vi) {
        var m = this.GetMainElement(); if (!m) return null;
        var row = m.querySelector('tr[data-vi="' + vi + '"]');
        var box = row && row.querySelector('input[type=checkbox][name$="$SEL"]');
        return box || el(this.cfg.id + '_DXSel' + vi);
    };
    Grid.prototype.SelectRowOnPage = function (vi, selected) {
        var box = this.SelectionBox(vi); if (!box) return;
        if (this.cfg.singleSelect && selected) {
            var all = this.GetMainElement().querySelectorAll('input[type=checkbox][name$="$SEL"]');
            for (var i = 0; i < all.length; i++) all[i].checked = false;
        }
        box.checked = selected !== false;
    };
    Grid.prototype.IsRowSelectedOnPage = function (vi) { var b = this.SelectionBox(vi); return !!(b && b.checked); };
    Grid.prototype.UnselectRows = function () { var all = this.GetMainElement().querySelectorAll('input[type=checkbox][name$="$SEL"]'); for (var i = 0; i < all.length; i++) all[i].checked = false; };
    Grid.prototype.GetSelectedRowCount = function () { return this.GetMainElement().querySelectorAll('input[type=checkbox][name$="$SEL"]:checked').length; };
    Grid.prototype.Refresh = function () { postBack(this.uniqueID, ''); };
    Grid.prototype.GotoPage = function (p) { postBack(this.uniqueID, 'PAGE|' + p); };
    Grid.prototype.StartEditRow = function (vi) { postBack(this.uniqueID, 'STARTEDIT|' + vi); };
    Grid.prototype.AddNewRow = function () { postBack(this.uniqueID, 'ADDNEWROW'); };
    Grid.prototype.UpdateEdit = function () { postBack(this.uniqueID, 'UPDATEEDIT'); };
    Grid.prototype.CancelEdit = function () { postBack(this.uniqueID, 'CANCELEDIT'); };
    Grid.prototype.DeleteRow = function (vi) { postBack(this.uniqueID, 'DELETEROW|' + vi); };
    Grid.prototype.init = function () {
        var self = this, m = this.GetMainElement(); if (!m) return;
        var rows = m.querySelectorAll('tr[data-vi]');
        for (var i = 0; i < rows.length; i++) (function (row) {
            var vi = +row.getAttribute('data-vi');
            row.addEventListener('click', function (ev) {
                var t = ev.target;
                if (t && (t.tagName == 'A' || t.tagName == 'INPUT' || t.tagName == 'IMG' || t.tagName == 'SELECT')) return;
                var e = S.raise(self, 'RowClick', { visibleIndex: vi, cancel: false, processOnServer: false });
                if (e.cancel) return;
                if (self.cfg.allowFocusedRow) { self.SetFocusedRowIndex(vi); S.raise(self, 'FocusedRowChanged', {}); }
                if (self.cfg.selectByRowClick) {
                    self.SelectRowOnPage(vi, self.cfg.singleSelect ? true : !self.IsRowSelectedOnPage(vi));
                    S.raise(self, 'SelectionChanged', { visibleIndex: vi, isSelected: self.IsRowSelectedOnPage(vi) });
                    S.lookupRowChosen(self);
                }
            });
            row.addEventListener('dblclick', function () {
                var e = S.raise(self, 'RowDblClick', { visibleIndex: vi, cancel: false, processOnServer: false });
                if (e.processOnServer) postBack(self.uniqueID, 'FOCUS|' + vi);
            });
        })(rows[i]);
    };
    S.gridSelect = function (ev, id, vi) {
        if (ev && ev.stopPropagation) ev.stopPropagation();
        var o = S.objects[id]; if (!o) return;
        if (o.cfg.singleSelect) { var b = o.SelectionBox(vi); var now = b && b.checked; o.UnselectRows(); if (b) b.checked = now; }
        S.raise(o, 'SelectionChanged', { visibleIndex: vi, isSelected: o.IsRowSelectedOnPage(vi) });
    };
    S.gridCustomButton = function (id, buttonID, vi) {
        var o = S.objects[id]; if (!o) return;
        var e = S.raise(o, 'CustomButtonClick', { buttonID: buttonID, visibleIndex: vi, processOnServer: true });
        if (e.processOnServer) postBack(o.uniqueID, 'CUSTOMBUTTON|' + buttonID + '|' + vi);
    };
    S.gridFilterKey = function (ev, id) {
        if ((ev.keyCode || ev.which) == 13) { S.gridFilter(id); return false; }
        return true;
    };
    S.gridFilter = function (id) { var o = S.objects[id]; if (o) postBack(o.uniqueID, 'APPLYFILTER'); };

    /* Tree list. */
    function Tree(cfg, events) { Control.call(this, cfg, events); }
    Tree.prototype = new Control({});
    Tree.prototype.ExpandNode = function (k) { postBack(this.uniqueID, 'EXPAND|' + k); };
    Tree.prototype.CollapseNode = function (k) { postBack(this.uniqueID, 'COLLAPSE|' + k); };
    Tree.prototype.StartEdit = function (k) { postBack(this.uniqueID, 'STARTEDIT|' + k); };
    Tree.prototype.UpdateEdit = function () { postBack(this.uniqueID, 'UPDATEEDIT'); };
    Tree.prototype.CancelEdit = function () { postBack(this.uniqueID, 'CANCELEDIT'); };
    S.treeCustomButton = function (id, buttonID, key) {
        var o = S.objects[id]; if (!o) return;
        var e = S.raise(o, 'CustomButtonClick', { buttonID: buttonID, nodeKey: key, processOnServer: true });
        if (e.processOnServer) postBack(o.uniqueID, 'CUSTOMBUTTON|' + buttonID + '|' + key);
    };

    /* Grid lookup. */
    function Lookup(cfg, events) { Edit.call(this, cfg, events); }
    Lookup.prototype = new Edit({});
    Lookup.prototype.GetGridView = function () { return S.objects[this.cfg.grid]; };
    Lookup.prototype.ShowDropDown = function () { var d = el(this.cfg.id + '_DDD'); if (d) d.style.display = 'block'; };
    Lookup.prototype.HideDropDown = function () { var d = el(this.cfg.id + '_DDD'); if (d) d.style.display = 'none'; };
    Lookup.prototype.ConfirmCurrentSelection = function () {
        var g = this.GetGridView(); if (!g) return;
        var texts = [], boxes = g.GetMainElement().querySelectorAll('input[type=checkbox][name$="$SEL"]:checked');
        for (var i = 0; i < boxes.length; i++) {
            var row = boxes[i].closest ? boxes[i].closest('tr') : null;
            var cells = row ? row.querySelectorAll('td') : [];
            for (var c = 0; c < cells.length; c++) if (!cells[c].querySelector('input')) { texts.push(cells[c].textContent.trim()); break; }
        }
        var input = this.GetInputElement(); if (input) input.value = texts.join(',');
        S.raise(this, 'ValueChanged', { processOnServer: !!this.cfg.autoPostBack });
    };
    Lookup.prototype.GetValue = function () { var g = this.GetGridView(); return g && g.GetSelectedRowCount() > 0 ? this.GetInputElement().value : null; };
    Lookup.prototype.IsEmpty = function () { var g = this.GetGridView(); return !g || g.GetSelectedRowCount() == 0; };
    S.lookupToggle = function (id) {
        var o = S.objects[id]; if (!o || !o.GetEnabled()) return;
        var d = el(id + '_DDD'); if (!d) return;
        if (d.style.display == 'none') o.ShowDropDown(); else o.HideDropDown();
    };
    S.lookupRowChosen = function (grid) {
        var m = grid.GetMainElement(), dd = m && m.parentNode;
        while (dd && !(dd.className && dd.className.indexOf('dxglDropDown') >= 0)) dd = dd.parentNode;
        if (!dd) return;
        var lookup = S.objects[dd.id.replace(/_DDD$/, '')];
        if (!lookup || lookup.cfg.multiple) return;
        lookup.ConfirmCurrentSelection();
        lookup.HideDropDown();
    };

    /* Tabs. */
    function Tabs(cfg, events) { Control.call(this, cfg, events); }
    Tabs.prototype = new Control({});
    Tabs.prototype.SetActiveTabIndex = function (i) { postBack(this.uniqueID, 'TAB|' + i); };
    S.tabClick = function (id, index, name) {
        var o = S.objects[id]; if (!o) return;
        var tab = { index: index, name: name, GetIndex: function () { return index; } };
        var e = S.raise(o, 'TabClick', { tab: tab, cancel: false, processOnServer: true });
        if (!e.cancel && e.processOnServer) postBack(o.uniqueID, 'TAB|' + index);
    };

    /* Upload. */
    function Upload(cfg, events) { Control.call(this, cfg, events); }
    Upload.prototype = new Control({});
    Upload.prototype.Upload = function () {
        var e = S.raise(this, 'FileUploadStart', { cancel: false });
        if (e.cancel) return;
        fullPostBack(this.uniqueID, 'UPLOAD');
    };
    Upload.prototype.UploadFile = Upload.prototype.Upload;
    Upload.prototype.Cancel = function () { };
    Upload.prototype.GetText = function () { var i = el(this.cfg.id + '_I'); return i ? i.value : ''; };
    Upload.prototype.ClearText = function () { var i = el(this.cfg.id + '_I'); if (i) i.value = ''; };
    S.uploadDone = function (id, results, callbackData) {
        var o = S.objects[id]; if (!o) return;
        for (var i = 0; i < results.length; i++) S.raise(o, 'FileUploadComplete', results[i]);
        S.raise(o, 'FilesUploadComplete', { callbackData: callbackData, errorText: '' });
    };

    /* Progress bar and loading panel. */
    function Progress(cfg, events) { Control.call(this, cfg, events); }
    Progress.prototype = new Control({});
    Progress.prototype.SetPosition = function (p) { var b = el(this.cfg.id + '_B'); if (b) b.style.width = p + '%'; var t = el(this.cfg.id + '_T'); if (t) t.textContent = Math.round(p) + '%'; this.position = p; };
    Progress.prototype.GetPosition = function () { return this.position || 0; };
    function Loading(cfg, events) { Control.call(this, cfg, events); }
    Loading.prototype = new Control({});
    Loading.prototype.Show = function () { var m = this.GetMainElement(); if (m) m.style.display = 'block'; };
    Loading.prototype.ShowInElement = Loading.prototype.Show;
    Loading.prototype.ShowInElementByID = Loading.prototype.Show;
    Loading.prototype.Hide = function () { var m = this.GetMainElement(); if (m) m.style.display = 'none'; };

    var types = { Grid: Grid, GridView: Grid, TreeList: Tree, Popup: Popup, GridLookup: Lookup, TabControl: Tabs, UploadControl: Upload, ProgressBar: Progress, LoadingPanel: Loading };
    var editTypes = { Edit: 1, TextBox: 1, Memo: 1, SpinEdit: 1, DateEdit: 1, TimeEdit: 1, ComboBox: 1, ListBox: 1, CheckBox: 1, RadioButton: 1, CheckBoxList: 1, RadioButtonList: 1, Calendar: 1 };

    S.init = function (cfg, events) {
        var Ctor = types[cfg.type] || (editTypes[cfg.type] ? Edit : Control);
        var o = new Ctor(cfg, events);
        var old = S.objects[cfg.id];
        if (old) { var idx = S.edits.indexOf(old); if (idx >= 0) S.edits.splice(idx, 1); }
        S.objects[cfg.id] = o;
        window[cfg.id] = o;
        if (cfg.name) window[cfg.name] = o;
        if (cfg.edit) S.edits.push(o);
        if (o.init) o.init();
        if (cfg.enabled === false && o.SetEnabled && cfg.type != 'Button') { }
        S.raise(o, 'Init', {});
        return o;
    };
})();
