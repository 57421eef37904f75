// Stand-in for the DevExpress components, written for this project: media-query watching for
// DxLayoutBreakpoint.
const watchers = new Map();

export function watchMedia(id, query, target) {
    const list = window.matchMedia(query);
    const handler = event => target.invokeMethodAsync('MediaChanged', event.matches);
    list.addEventListener('change', handler);
    watchers.set(id, () => list.removeEventListener('change', handler));
    return list.matches;
}

export function unwatchMedia(id) {
    watchers.get(id)?.();
    watchers.delete(id);
}
